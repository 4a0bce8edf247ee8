/*
 * Writes each log message as one line to the console output.
 */
namespace Elog.Classes;
public class Logger
{
    public static void Log(string messsage)
    {
        Console.WriteLine(messsage);
    }
}
