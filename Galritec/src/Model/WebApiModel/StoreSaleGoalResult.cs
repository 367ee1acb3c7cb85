/*
 * Goal reply; Result starts true from the constructor, with an optional Message.
 */
namespace Galritec.Model.WebApiModel
{
    public class StoreSaleGoalResult
    {
        public StoreSaleGoalResult()
        {
            this.Result = true;
        }
        public bool Result { get; set; }
        public string Message { get; set; }
    }
}
