/*
 * Sends a whole XML document and completes asynchronously.
 */
using System.Xml.Linq;

namespace CommEngine.Transmissions
{
    public interface ITransmitter
    {
        Task TransmitFragment(XDocument doc);
    }
}
