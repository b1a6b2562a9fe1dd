/*
 * Carries a paper's name as read by the paper lookup.
 */
using System;

namespace EvreTix.Model
{
    public class M_Papers_System
    {
        public string p_name { get; set; }
    }
}
