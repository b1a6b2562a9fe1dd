/*
 * Carries the display name of a question class.
 */
using System;

namespace EvreTix.Model
{
    public class M_Questions_Class
    {
        public string C_ClassName { get; set; }
    }
}
