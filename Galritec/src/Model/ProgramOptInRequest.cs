/*
 * Request body holding a customer document, PIN, birth date and password, none of which is checked
 * here.
 */
using System;

namespace Galritec.Model
{
    public class ProgramOptInRequest
    {
       public String CustomerDocument { get; set; }

       public String Pin { get; set; }

       public DateTime BirthDate { get; set; }

       public String Password { get; set; }

    }
}
