/*
 * Field type for URLs: the constructor sets the kind and description, and Clone copies kind, name,
 * required flag and order number.
 */
namespace Zeitplaner.Business.Wartung
{    
    public class UrlFieldType : BaseFieldType
    {
        public UrlFieldType()
        {
            FieldType = FieldType.Url;
            Description = "Url";
        }

        public override BaseFieldType Clone()
        {
            return new UrlFieldType() { FieldType = FieldType, Name = Name, Required = Required, OrderNo = OrderNo };
        }
    }
}
