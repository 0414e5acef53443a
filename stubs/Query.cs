// Stand-in for the runtime's query API (VALRELIO.Runtime.Biz.Query), which can't be had:
// a Criteria renders its Filter as a parameterised WHERE clause.
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace VALRELIO.Runtime.Biz.Query
{
    public class Filter
    {
        private static int lastParameter;

        public string Text { get; private set; }

        public IDictionary<string, object> Parameters { get; private set; }

        public static Filter Equal(string field, object value)
        {
            string name = "p" + Interlocked.Increment(ref lastParameter);
            return new Filter { Text = field + " = @" + name, Parameters = new Dictionary<string, object> { { name, value } } };
        }

        public static Filter operator |(Filter left, Filter right)
        {
            return new Filter
            {
                Text = "(" + left.Text + " OR " + right.Text + ")",
                Parameters = left.Parameters.Concat(right.Parameters).ToDictionary(p => p.Key, p => p.Value)
            };
        }
    }

    public class Criteria
    {
        private Filter filter;

        public void SetFilter(Filter filter)
        {
            this.filter = filter;
        }

        public string Where
        {
            get { return filter == null ? "" : " WHERE " + filter.Text; }
        }

        public IDictionary<string, object> Parameters
        {
            get { return filter == null ? new Dictionary<string, object>() : filter.Parameters; }
        }
    }
}
