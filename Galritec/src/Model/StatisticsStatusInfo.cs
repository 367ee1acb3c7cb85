/*
 * Carries a single int Status, and nothing here limits its range.
 */
namespace Galritec.Model
{
    public class StatisticsStatusInfo : GalritecApiResult
    {
        private int _Status;

        public int Status { get => _Status; set => _Status = value; }
    }
}
