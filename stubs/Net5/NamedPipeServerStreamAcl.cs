// Stand-in for System.IO.Pipes.NamedPipeServerStreamAcl (.NET 5+ only, not in net48).
// A pipe ACL is a Windows notion and Mono refuses a PipeSecurity, so the pipe is made without one.
namespace System.IO.Pipes
{
    public static class NamedPipeServerStreamAcl
    {
        public static NamedPipeServerStream Create(string pipeName, PipeDirection direction, int maxNumberOfServerInstances,
            PipeTransmissionMode transmissionMode, PipeOptions options, int inBufferSize, int outBufferSize,
            PipeSecurity? pipeSecurity, HandleInheritability inheritability = HandleInheritability.None)
        {
            return new NamedPipeServerStream(pipeName, direction, maxNumberOfServerInstances, transmissionMode, options, inBufferSize, outBufferSize);
        }
    }
}
