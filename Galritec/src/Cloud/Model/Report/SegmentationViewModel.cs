/*
 * Holds one customer row of a segmentation list: name, document, mobile phone and email, each with
 * a Portuguese caption.
 */
namespace Galritec.Cloud.Model.Report
{
    public class SegmentationViewModel
    {
        [Excel("Nome", 0)]
        public string CustomerName { get; set; }

        [Excel("Documento", 0)]
        public string Document { get; set; }

        [Excel("Celular", 0)]
        public string MobilePhoneNumber { get; set; }
        [Excel("Email", 0)]
        public string Email { get; set; }
    }
}
