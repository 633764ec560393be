using System.Collections.Generic;

namespace FT.GenericBL
{
    /// <summary>
    /// Answer of a business layer call: its status and the messages to show.
    /// </summary>
    public class GenericResponse
    {
        public bool ResponseStatus { get; set; }

        public List<string> Messages { get; set; } = new List<string>();
    }
}
