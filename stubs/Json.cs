// Stand-in for the runtime's JSON helper (VALRELIO.Runtime.Serialization.Json): hands on to Newtonsoft.Json.
using Newtonsoft.Json;

namespace VALRELIO.Runtime.Serialization.Json
{
    public static class JSONHelper
    {
        public static string SerializeToJsonString(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
