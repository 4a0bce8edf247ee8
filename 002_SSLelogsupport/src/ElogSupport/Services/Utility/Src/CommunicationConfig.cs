/*
 * CEType has the single member Iridium, value 0, which Config stores as ce_type.
 */
namespace ElogSupport.Services.Utility.Src
{
  public enum CEType
  {
    Iridium
  }
}
