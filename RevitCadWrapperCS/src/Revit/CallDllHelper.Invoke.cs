using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.Revit.UI;

namespace ExtensionModules
{
    internal partial class CallDllHelper
    {
        // A call of the static method class_.method_ in the module assembly module_, with the UIApplication first when wantApp.
        public CallDllHelper(string module, string className, string method, List<object> parameters, bool wantApp)
        {
            module_ = module;
            class_ = className;
            method_ = method;
            params_ = parameters ?? new List<object>();
            wantApp_ = wantApp;
        }

        public void invoke(UIApplication app)
        {
            Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == module_)
                ?? Assembly.Load(module_);
            Type type = assembly.GetType(class_, true);

            List<object> arguments = new List<object>();
            if (wantApp_)
                arguments.Add(app);
            arguments.AddRange(params_);

            MethodInfo method = type.GetMethod(method_, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static, null, arguments.Select(a => a?.GetType() ?? typeof(object)).ToArray(), null)
                ?? type.GetMethod(method_, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
            rval_ = method.Invoke(null, arguments.ToArray());
        }
    }
}
