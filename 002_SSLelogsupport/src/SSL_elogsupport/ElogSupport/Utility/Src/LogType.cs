namespace ElogSupport.Services.Utility.Src
{
    public enum LogType
    {
        CE_STD, CL_EXT, INT_ERR, INT_STD, INT_EXT, SAT_STD, SAT_EXT, CE_P_IN, CE_P_OUT
    }
}
