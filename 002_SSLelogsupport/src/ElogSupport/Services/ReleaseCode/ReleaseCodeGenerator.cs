/*
 * Builds a release code from the vessel id, the logbook number and the current local time. Five
 * cipher parts are computed in order, joined, and a sixth part derived from that joined text is
 * appended. The work runs inside Task.Run, and callers await the finished string.
 */
using System.Threading.Tasks;
using System;

namespace ElogSupport.Services.ReleaseCode
{
    public class ReleaseCodeGenerator
  {
    public static async Task<string> GenerateNew(string vessel_id, string logbook_number)
    {
      var code = await Task.Run(async () => {

        // DateTime.Now is read once so that the first, second and fourth parts all come from the
        // same instant.
        var release_date_time = DateTime.Now;

        var first_cipher = await ReleaseCodeCipherGenerator.GenerateFirstCipher(release_date_time);
        var second_cipher = await ReleaseCodeCipherGenerator.GenerateSecondCipher(release_date_time);
        var third_cipher = await ReleaseCodeCipherGenerator.GenerateThirdCipher(vessel_id);
        var fourth_cipher = await ReleaseCodeCipherGenerator.GenerateFourthCipher(release_date_time);
        var fifth_cipher = await ReleaseCodeCipherGenerator.GenerateFifthCipher(logbook_number);
        
        var first_five = first_cipher + second_cipher + third_cipher + fourth_cipher + fifth_cipher;

        // The sixth part depends only on the first five joined together, so it must be computed
        // after them.
        var final = await ReleaseCodeCipherGenerator.GenerateSixthCipher(first_five);

        var cipher = first_five + final;
        

        return cipher;
      });

      return code;
    }
  }
}
