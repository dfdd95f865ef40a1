/*
 * Plain data holder with two public string fields, both null until set.
 */
namespace dranevan
{
    class uploadexpress
    {
        public string guid = null;
        public string expressnumber = null;
    }
}
