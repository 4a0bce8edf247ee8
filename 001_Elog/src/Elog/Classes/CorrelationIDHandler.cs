/*
 * Holds no state, and each of its three methods has a constant or empty body.
 */
namespace Elog.Classes
{
    public class CorrelationIDHandler
    {
        public string CalculateCorrelationId()
        {
            // This is never changed, so the method always returns "0".
            long result = 0;

            return result.ToString();
        }

        public void NextLogbookCount()
        {
        }

        public void NextTransmissionCount()
        {
        }
    }
}
