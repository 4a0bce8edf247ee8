/*
 * Carries one line row as raw decimals. PositionUtilities builds a Line from each instance,
 * passing P1Bredde and P2Bredde as latitudes and P1Laengde and P2Laengde as longitudes.
 */
using System;

namespace ElogSupport.Services.FarvandsSkilleLinier
{
  public class OracleClientFarvandsSkilleLinie
  {
    /// <summary>
    /// Each point's Laengde comes before its Bredde here, which is the reverse of the order Line's
    /// constructor takes.
    /// </summary>
    public OracleClientFarvandsSkilleLinie(decimal p1Laengde, decimal p1Bredde, decimal p2Laengde, decimal p2Bredde, decimal afstand, string beskrivelse)
    {
      this.P1Laengde = p1Laengde;
      this.P1Bredde = p1Bredde;
      this.P2Laengde = p2Laengde;
      this.P2Bredde = p2Bredde;
      this.Afstand = afstand;
      this.Beskrivelse = beskrivelse;
    }

    public Decimal P1Laengde { get; set; }

    public Decimal P1Bredde { get; set; }

    public Decimal P2Laengde { get; set; }

    public Decimal P2Bredde { get; set; }

    public Decimal Afstand { get; set; }

    public String Beskrivelse { get; set; }
  }
}
