namespace ElogSupport.Services.Utility.Src
{
    public enum CommMsgType
    {
        //communication channel independent
        INI, LOG, ELG, SNT, ACK, RCP, RQR, RQE, MSL, MSS, TST, RUP, PUP, MUP, GAL, VER, UPE, ERR, VVI,
        //internet communication channel specific
        PUD, RAL, PDS, PDM, PDI, PDC, DAI, DAS, PTI, RDA,
        //P1S channel specific
        UCO, UCR,
    }
}
