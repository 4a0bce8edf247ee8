/*
 * Pairs a file name with a DateTime.
 */
using System;

namespace ElogSupport.Services.Utility
{
  public class _FileList
  {
    public string FileName { get; set; }

    public DateTime FileDateTime { get; set; }
  }
}
