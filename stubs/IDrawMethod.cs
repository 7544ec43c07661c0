// Stand-in for the CAD host program's plug-in interface: the host loads each IDrawMethod and runs its draw action.
using System;
using System.Collections.Generic;

namespace MainFormWithIterface
{
    public interface IDrawMethod
    {
        (string[] MethodKeys, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> Draw_Action) DrawMethod();
    }
}
