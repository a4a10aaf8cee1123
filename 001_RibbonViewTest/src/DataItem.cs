/*
 * Holds three string fields, Name, ID and Number, for one item.
 */
namespace RibbonViewTest
{
    public class DataItem
    {
        public string Name { get; set; }
        public string ID { get; set; }
        public string Number { get; set; }
    }
}
