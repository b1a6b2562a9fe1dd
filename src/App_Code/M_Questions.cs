/*
 * Carries a question's id and its numeric type id.
 */
using System;

namespace EvreTix.Model
{
    public class M_Questions
    {
        public int p_id { get; set; }

        public int p_Type { get; set; }
    }
}
