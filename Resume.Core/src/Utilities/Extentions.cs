using Newtonsoft.Json;

namespace Utilities.Extentions
{
    public static class Extentions
    {
        /// <summary>
        /// Serialises with Newtonsoft.Json, so the text reads back through JsonConvert.DeserializeObject.
        /// </summary>
        public static string ToStringJson(this object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        public static bool IsNotNull(this object obj)
        {
            return obj != null;
        }
    }
}
