/*
 * A choice definition keeps its options in Choices and round-trips them through a single settings
 * text joined with ';'.
 */
using System.Collections.Generic;

namespace Zeitplaner.Business.Wartung
{
    /// <summary>
    /// Auswahlfeld; die Auswahlwerte werden als "Wert1;Wert2;..." gespeichert, ein ';' im Wert
    /// trennt ihn also beim Lesen.
    /// </summary>
    public class ChoiceFieldType : BaseFieldType
    {
        public ChoiceFieldType()
        {
            FieldType = FieldType.Auswahl;
            Description = "Auswahl";
            Choices = new List<string>();
        }

        public List<string> Choices { get; private set; }

        public override string GetFieldSettings()
        {
            return string.Join(";", Choices);
        }

        public override void SetFieldSettings(string settings)
        {
            // Clearing first makes the method replace the list; null or empty text leaves it empty
            // instead of adding one empty entry from Split.
            Choices.Clear();
            if (!string.IsNullOrEmpty(settings))
            {
                // Empty parts stay in the list: "a;;b" becomes three choices, and the middle one
                // is empty.
                Choices.AddRange(settings.Split(';'));
            }
        }

        public override BaseFieldType Clone()
        {
            // Description is not copied; the copy keeps the constructor's value.
            var copy = new ChoiceFieldType
            {
                FieldType = FieldType,
                Name = Name,
                Required = Required,
                OrderNo = OrderNo
            };
            // The copy fills its own list, so later changes to either object's Choices do not
            // affect the other.
            copy.Choices.AddRange(Choices);
            return copy;
        }
    }
}
