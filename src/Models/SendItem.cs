/*
 * Plain code and name pair passed to the OnSend callback.
 */
namespace galtaVia.Models
{
    public class SendItem
    {
        public string? Code { set; get; }
        public string? Name { set; get; }
    }
}
