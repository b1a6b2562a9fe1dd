/*
 * Carries the display name of a question type.
 */
using System;

namespace EvreTix.Model
{
    public class M_Questions_Type
    {
        public string T_Name { get; set; }
    }
}
