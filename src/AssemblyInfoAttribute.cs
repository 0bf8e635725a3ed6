/*
 * Defines a custom attribute whose single string argument is accepted and discarded.
 */
using System;

namespace SimpleMP3Cutter {
    internal class AssemblyInfoAttribute : Attribute {

        public AssemblyInfoAttribute(string str) {
        }

    }
}
