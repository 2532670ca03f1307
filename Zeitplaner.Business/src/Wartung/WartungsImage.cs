/*
 * A maintenance file kind with no members beyond those of WartungsFile.
 */
namespace Zeitplaner.Business.Wartung
{
    public class WartungsImage : WartungsFile
    {
    }
}
