/*
 * Base for paged API requests, holding page size, page index and search text; the getters replace
 * an unset size or a negative index with defaults.
 */
namespace Galritec.Model
{
    public abstract class ApiPageRequest
    {
        private int _pageSize;

        public virtual int PageSize
        {
            get
            {
                // An unset size (0) reads back as 10; negative sizes are returned as stored.
                if (_pageSize == 0)
                    return 10;
                return _pageSize;
            }
            set
            {
                _pageSize = value;
            }
        }

        private int _pageIndex;

        public virtual int PageIndex
        {
            get
            {
                // A negative index reads as 0 (for example, -3 gives 0), while the stored value
                // stays unchanged.
                if (_pageIndex < 0)
                    return 0;
                return _pageIndex;
            }
            set
            {
                _pageIndex = value;
            }
        }

        public virtual string SearchText { get; set; }
    }
}
