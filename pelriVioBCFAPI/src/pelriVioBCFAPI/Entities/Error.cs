using System.Net;

namespace pelriVio.BCF.Entities
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.11.0 (Newtonsoft.Json v12.0.0.0)")]
    public class Error
    {
        public HttpStatusCode? StatusCode { get; set; }

        public bool ErrorStatusDemandsReset()
        {
            return StatusCode == HttpStatusCode.BadRequest
                || StatusCode == HttpStatusCode.Conflict
                || StatusCode == HttpStatusCode.Forbidden
                || StatusCode == HttpStatusCode.Gone
                || StatusCode == HttpStatusCode.InternalServerError
                || StatusCode == HttpStatusCode.MethodNotAllowed
                || StatusCode == HttpStatusCode.NotFound
                || StatusCode == HttpStatusCode.NotImplemented;
        }

        public string Message { get; set; }
    }
}
