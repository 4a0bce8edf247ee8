/*
 * Lists GAL stages. START is value 0 and the default.
 */
namespace PolarisSiriusOne_DummyDriver.Services.Utility.src
{
    public enum GAL_Type
    {
        START, BODY, END, COMPLETE, FRAG, FRAG_FIN, FIN, CMPLT
    }
}
