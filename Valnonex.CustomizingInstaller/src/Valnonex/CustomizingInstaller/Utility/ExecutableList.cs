/*
 * A named list of Executable steps that XmlSerializer writes as a collection; the second
 * constructor copies the steps from any sequence.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Valnonex.CustomizingInstaller.Utility
{
    [Serializable]
    public class ExecutableList : List<Executable>
    {
        public ExecutableList(){}
        public ExecutableList(IEnumerable<Executable> executables) : base(executables){}
    }
}
