/*
 * Represents one selectable option whose Display falls back to Value when no display text is set.
 */
namespace Galritec.Cloud.Model
{
    public class SelectItem
    {

        private string _display;

        public string Value { get; set; }
        public string Display
        {
            get
            {
                // Null and empty both count as unset: with Value "10" and Display "", the getter
                // returns "10".
                if (string.IsNullOrEmpty(this._display))
                {
                    return this.Value;
                }
                return this._display;
            }
            set
            {
                this._display = value;
            }
        }
        public bool IsSelected { get; set; }

        public SelectItem()
        {
            this.Display = string.Empty;
            this.IsSelected = false;
            this.Value = string.Empty;
        }

    }
}
