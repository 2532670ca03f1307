// Stands in for Outlook (Microsoft.Office.Interop.Outlook): the application object. No Outlook is
// started; the items live in OutlookStore for the process.
using System;

namespace Microsoft.Office.Interop.Outlook
{
    public interface Application
    {
        NameSpace GetNamespace(string Type);

        object CreateItem(OlItemType ItemType);
    }

    public class ApplicationClass : Application
    {
        /// <summary>
        /// Outlook knows only the "MAPI" namespace.
        /// </summary>
        public NameSpace GetNamespace(string Type)
        {
            if (!string.Equals(Type, "MAPI", StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Unbekannter Namespace: " + Type, "Type");
            return new NameSpace();
        }

        /// <summary>
        /// A new, unsaved item; Save() puts it into its default folder.
        /// </summary>
        public object CreateItem(OlItemType ItemType)
        {
            switch (ItemType)
            {
                case OlItemType.olAppointmentItem:
                    return new AppointmentItem();
                case OlItemType.olTaskItem:
                    return new TaskItem();
                case OlItemType.olNoteItem:
                    return new NoteItem();
                case OlItemType.olContactItem:
                    return new ContactItem();
                default:
                    throw new ArgumentOutOfRangeException("ItemType");
            }
        }
    }
}
