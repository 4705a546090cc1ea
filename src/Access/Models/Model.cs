/*
 * A contract for JSON-backed models: build POST and PUT bodies, and fill fields from a JSONObject.
 */
using Cyteno.Core.JSON;

namespace com.cyrodor.Access.Models
{
    public interface Model
    {
        JSONObject ToPost();
        JSONObject ToPut();
        void Parse(JSONObject json);
    }
}
