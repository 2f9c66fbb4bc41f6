/*
 * Reveals text progressively. StreamAppendAsync clears the target and then passes the setter each
 * growing prefix, one character at a time. Cancellation stops the loop and leaves the partial
 * prefix in place.
 */
using System;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace galtaVia.Shared.Utils
{
    public class TextUtil
    {
        public static async Task StreamAppendAsync(string source, Action<string> setter, CancellationToken token)
        {
            // Null or empty input returns before the setter is called, so the earlier text stays
            // untouched.
            if (string.IsNullOrEmpty(source))
            {
                return;
            }

            var builder = new StringBuilder();
            setter(string.Empty);
            int counter = 0;

            foreach (var c in source)
            {
                if(token.IsCancellationRequested)
                {
                    break;
                }

                await Awaiting(counter++);
                builder.Append(c);
                setter(builder.ToString());
            }
        }

        private static async Task Awaiting(int i)
        {
            // Pauses before characters 0, 10, 20 and so on, so a 25-character string yields three
            // delays.
            if (i % 10 == 0)
            {
                await Task.Delay(1);
            }
        }
    }
}
