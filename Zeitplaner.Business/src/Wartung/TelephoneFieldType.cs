/*
 * Field type for telephone numbers: the constructor sets the kind and description, and Clone
 * copies kind, name, required flag and order number.
 */
namespace Zeitplaner.Business.Wartung
{    
    public class TelephoneFieldType : BaseFieldType
    {
        public TelephoneFieldType()
        {
            FieldType = FieldType.Telefon;
            Description = "Telefon";
        }

        public override BaseFieldType Clone()
        {
            return new TelephoneFieldType() { FieldType = FieldType, Name = Name, Required = Required, OrderNo = OrderNo };
        }
    }
}
