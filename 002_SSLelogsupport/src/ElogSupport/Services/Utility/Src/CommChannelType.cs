/*
 * Lists communication channel kinds.
 */
namespace ElogSupport.Services.Utility.Src
{
    public enum CommChannelType
    {
        /// <summary>
        /// As the first member INT is value 0, which is what an unset field of this type holds.
        /// </summary>
        INT, //default
        PS1,
        NA,
    }
}
