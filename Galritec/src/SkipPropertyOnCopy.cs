namespace Galritec
{
    /// <summary>
    /// A property already visited by CopyPropertiesFrom, with the parent it was reached from, so a
    /// graph with cycles is copied once.
    /// </summary>
    public class SkipPropertyOnCopy
    {
        public SkipPropertyOnCopy(string propertyName, object key, bool isFirstObject, string parentPropertyName, object parentKey)
        {
            this.PropertyName = propertyName;
            this.Key = key;
            this.IsFirstObject = isFirstObject;
            this.ParentPropertyName = parentPropertyName;
            this.ParentKey = parentKey;
        }

        public string PropertyName { get; }
        public object Key { get; }
        public bool IsFirstObject { get; }
        public string ParentPropertyName { get; }
        public object ParentKey { get; }
    }
}
