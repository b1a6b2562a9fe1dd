/*
 * Carries a knowledge point's numeric id and its name.
 */
using System;

namespace EvreTix.Model
{
    public class M_Questions_Knowledge
    {
        public int K_id { get; set; }

        public string K_name { get; set; }
    }
}
