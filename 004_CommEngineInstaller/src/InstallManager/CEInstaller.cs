/*
 * Manages a Windows service during a System.Configuration.Install run, driving it by its fixed
 * name through ServiceController and sc.exe. Before install and before uninstall, the overrides
 * check whether the name is among the installed services and, if it is running, ask it to stop.
 * After install, they register the service with sc.exe for automatic start when it is absent, then
 * start it, blocking until each step ends. After uninstall they delete it with sc.exe. The
 * remaining overrides forward to the base class, and the private handlers taking InstallEventArgs
 * repeat the same stop, create and delete steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration.Install;
using System.Linq;
using System.Threading.Tasks;
using System.ComponentModel;
using System.ServiceProcess;
using System.Windows.Forms;
namespace InstallManager
{
    /// <summary>
    /// RunInstaller(true) lets installer tooling such as InstallUtil create this class and call
    /// Install, Commit, Rollback and Uninstall on it.
    /// </summary>
    [RunInstaller(true)]
    public class CEInstaller : Installer
    {
        public CEInstaller()
        {
            // Creates the components container that Dispose releases later.
            InitializeComponent();
        }

        /// <summary>
        /// Shows a message, then launches sc.exe to delete the service. Process.Start returns
        /// without waiting for sc.exe to exit, so the deletion may still be under way when this
        /// handler returns.
        /// </summary>
        private void CEInstaller_AfterUninstall(object sender, InstallEventArgs e)
        {
            MessageBox.Show("OnAfterUninstall");
            try
            {
                System.Diagnostics.Process.Start("sc.exe", "delete \"JALTANIX eLog CommEngine\"" );
            }
            catch (Exception)
            {
                throw;
            }

        }

        private void CEInstaller_BeforeUninstall(object sender, InstallEventArgs e)
        {
            try
            {
                // The name is matched against GetServices before a ServiceController is built. For
                // a name that is not installed, reading Status throws InvalidOperationException.
                if (ServiceController.GetServices().Any(serviceController => serviceController.ServiceName.Equals("JALTANIX eLog CommEngine")))
                {
                    var service = new ServiceController("JALTANIX eLog CommEngine");

                    if (service.Status == ServiceControllerStatus.Running)
                    {
                        // Stop only sends the stop request and returns without waiting for the
                        // Stopped state.
                        service.Stop();
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// As an async void method, it hands control back to its caller at the first await while
        /// the sc.exe call and the start run on thread-pool threads.
        /// </summary>
        private async void CEInstaller_AfterInstall(object sender, InstallEventArgs e)
        {
            MessageBox.Show("OnAfterInstall");
            await Task.Run(() =>
            {
                // Builds the sc.exe line as create, the quoted service name, binpath= and the
                // quoted executable path, then start= auto. sc.exe expects a space after each
                // "option=", which the concatenated strings supply.
                System.Diagnostics.Process.Start("sc.exe", "create \"JALTANIX eLog CommEngine\""  + 
                    " binpath=" + " \"" + "C:\\Program Files (x86)\\JALTANIX\\JALTANIX eLog CommEngine\\JALTANIX eLog CommEngine.exe" + "\""
                    + " start=" + " auto");
            });

            await Task.Run(() =>
            {
                var service = new ServiceController("JALTANIX eLog CommEngine");
                service.Start();


            });
        }

        private void CEInstaller_BeforeInstall(object sender, InstallEventArgs e)
        {
            try
            {
                if (ServiceController.GetServices().Any(serviceController => serviceController.ServiceName.Equals("JALTANIX eLog CommEngine")))
                {
                    var service = new ServiceController("JALTANIX eLog CommEngine");

                    // Refresh after Stop only drops the cached properties so the next Status read
                    // queries the service again. It does not wait for the service to stop.
                    if (service.Status.Equals(ServiceControllerStatus.Running))
                    {
                        service.Stop();
                        service.Refresh();
                    }
                }
                // Writes to the process console. Under a windowed installer host this output may
                // not be seen.
                Console.WriteLine("OnBeforeInstall method of MyInstaller called");
            }
            catch (Exception)
            {
                throw;
            }
        }
        #region Base Class Members
        /// <summary>
        /// The members in this region that only return or call base add no behaviour of their own.
        /// </summary>
        public override System.ComponentModel.ISite Site
        {
            get
            {
                return base.Site;
            }
            set
            {
                base.Site = value;
            }
        }

        public override string HelpText
        {
            get
            {
                return base.HelpText;
            }
        }

        protected override bool CanRaiseEvents
        {
            get
            {
                return base.CanRaiseEvents;
            }
        }
        /// <summary>
        /// Unlike the other steps, a failure in base.Commit is shown in a message box and
        /// swallowed, so the installer run carries on as though the commit succeeded.
        /// </summary>
        public override void Commit(IDictionary savedState)
        {
            try
            {
                base.Commit(savedState);
            }
            catch (Exception ex)
            {
                MessageBox.Show("oy..: " + ex.ToString());
            }
        }
        public override System.Runtime.Remoting.ObjRef CreateObjRef(Type requestedType)
        {
            return base.CreateObjRef(requestedType);
        }
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        public override object InitializeLifetimeService()
        {
            return base.InitializeLifetimeService();
        }
        /// <summary>
        /// Asks a running service to stop before base.Install. base.Install itself calls
        /// OnBeforeInstall, which runs the same check and stop a second time.
        /// </summary>
        public override void Install(IDictionary stateSaver)
        {
            try
            {
                if (ServiceController.GetServices().Any(serviceController => serviceController.ServiceName.Equals("JALTANIX eLog CommEngine")))
                {
                    var service = new ServiceController("JALTANIX eLog CommEngine");

                    if (service.Status.Equals(ServiceControllerStatus.Running))
                    {
                        service.Stop();
                        service.Refresh();
                    }
                }
                // base.Install runs any child installers and raises the install events, leading to
                // OnAfterInstall below.
                base.Install(stateSaver);
            }
            catch (Exception)
            {
                throw;
            }
        }
        public override void Rollback(IDictionary savedState)
        {
            base.Rollback(savedState);
        }
        public override string ToString()
        {
            return base.ToString();
        }
        /// <summary>
        /// base.Uninstall calls OnBeforeUninstall and OnAfterUninstall around the child installers,
        /// and those overrides stop and delete the service.
        /// </summary>
        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);
        }
        protected override object GetService(Type service)
        {
            return base.GetService(service);
        }
        protected override void OnAfterRollback(IDictionary savedState)
        {
            base.OnAfterRollback(savedState);
        }
        protected override void OnBeforeInstall(IDictionary savedState)
        {
            try
            {
                if (ServiceController.GetServices().Any(serviceController => serviceController.ServiceName.Equals("JALTANIX eLog CommEngine")))
                {
                    var service = new ServiceController("JALTANIX eLog CommEngine");

                    if (service.Status.Equals(ServiceControllerStatus.Running))
                    {
                        service.Stop();
                        service.Refresh();
                    }
                }
                // Raises the BeforeInstall event only after the stop request has been sent.
                base.OnBeforeInstall(savedState);
            }
            catch (Exception)
            {
                throw;
            }
        }
        protected override void OnBeforeRollback(IDictionary savedState)
        {
            base.OnBeforeRollback(savedState);
        }
        protected override void OnBeforeUninstall(IDictionary savedState)
        {
            try
            {
                if (ServiceController.GetServices().Any(serviceController => serviceController.ServiceName.Equals("JALTANIX eLog CommEngine")))
                {
                    var service = new ServiceController("JALTANIX eLog CommEngine");

                    if (service.Status.Equals(ServiceControllerStatus.Running))
                    {
                        service.Stop();
                        service.Refresh();
                    }
                }
                // Any exception from GetServices or Stop leaves this method before the
                // BeforeUninstall event is raised.
                base.OnBeforeUninstall(savedState);
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        protected override void OnAfterInstall(IDictionary savedState)
        {
            // The first step either registers and starts the service or, if it is already
            // registered, only starts it. Wait() blocks until every sc.exe call has exited.
            Task.Run(() =>
                   {
                       if (!ServiceController.GetServices().Any(serviceController => serviceController.ServiceName.Equals("JALTANIX eLog CommEngine")))
                       {
                           // WaitForExit ensures the create command has finished before sc.exe
                           // start runs against the new name.
                           System.Diagnostics.Process.Start("sc.exe", "create \"JALTANIX eLog CommEngine\"" +
                   " binpath=" +
                   " \"" + "C:\\Program Files (x86)\\JALTANIX\\JALTANIX eLog CommEngine\\JALTANIX eLog CommEngine.exe" + "\""
                   + " start=" + " auto").WaitForExit();
                           System.Diagnostics.Process.Start("sc.exe", "start \"JALTANIX eLog CommEngine\"").WaitForExit();
                       }
                       else
                       {
                           System.Diagnostics.Process.Start("sc.exe", "start \"JALTANIX eLog CommEngine\"").WaitForExit();
                       }

                   }).Wait();
            // Second pass: if the service still reports Stopped, it is started through
            // ServiceController. For example, a fresh install is created and started by sc.exe and
            // is then usually Running or StartPending here, so this branch is skipped.
            // ServiceController.Start throws if the start fails, and Wait() rethrows that as an
            // AggregateException.
            Task.Run(() =>
            {
                var service = new ServiceController("JALTANIX eLog CommEngine");
                if (service.Status.Equals(ServiceControllerStatus.Stopped))
                {
                    service.Start();
                    service.Refresh();
                }

            }).Wait();
            // Raises the AfterInstall event only after both blocking steps have completed.
            base.OnAfterInstall(savedState);
        }

        protected override void OnAfterUninstall(IDictionary savedState)
        {
            try
            {
                // Waits for sc.exe delete to exit before the AfterUninstall event is raised. If
                // sc.exe cannot be launched, Process.Start throws and the exception propagates to
                // the installer.
                System.Diagnostics.Process.Start("sc.exe", "delete \"JALTANIX eLog CommEngine\"").WaitForExit();
                base.OnAfterUninstall(savedState);
            }
            catch (Exception)
            {
                throw;
            }
        }

        protected override void OnCommitted(IDictionary savedState)
        {
            base.OnCommitted(savedState);
        }

        protected override void OnCommitting(IDictionary savedState)
        {
            base.OnCommitting(savedState);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container created in InitializeComponent only on an explicit Dispose,
            // not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
