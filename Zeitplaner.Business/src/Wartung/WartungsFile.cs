/*
 * Abstract base for attached maintenance files that holds a file name and a title, with ToString
 * showing the file name.
 */
namespace Zeitplaner.Business.Wartung
{
    public abstract class WartungsFile : ContentTypeBasedObject
    {
        public string FileName { get; set; }

        public string Title { get; set; }

        public override string ToString()
        {
            return FileName;
        }
    }
}
