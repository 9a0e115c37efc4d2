/*
 * Pairs returned data with an error list; IsSuccessful is true exactly when Errors is empty.
 */
using System.Collections.Generic;
using System.Linq;

namespace pelriVio.BCF.EntityExtensions
{
    public class ResponseModel<T> 
    {
        public bool IsSuccessful => !Errors.Any();
        public T Data { get; set; }
        public List<Entities.Error> Errors { get; set; } = new List<Entities.Error>();
    }
}
