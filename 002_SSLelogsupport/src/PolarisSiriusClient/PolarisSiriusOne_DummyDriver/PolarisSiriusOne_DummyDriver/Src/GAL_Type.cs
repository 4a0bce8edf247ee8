namespace PolarisSiriusOne_DummyDriver.Services.Utility.src
{
    public enum GAL_Type
    {
        START, BODY, END, COMPLETE
    }
}
