using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace sdkLocalDatabaseCS
{
    // A LINQ group under a public type, so that a long list's group header can bind to its Key.
    public class PublicGrouping<TKey, TElement> : IGrouping<TKey, TElement>
    {
        private readonly IGrouping<TKey, TElement> group;

        public PublicGrouping(IGrouping<TKey, TElement> group)
        {
            this.group = group;
        }

        public TKey Key
        {
            get { return group.Key; }
        }

        public IEnumerator<TElement> GetEnumerator()
        {
            return group.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return group.GetEnumerator();
        }
    }
}
