/*
 * Carries the data for a call into another DLL and converts implicitly to Action<UIApplication>,
 * so it can be queued wherever such actions are accepted.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.UI;

namespace ExtensionModules
{
    internal partial class CallDllHelper
    {
        private string module_;
        private string class_;
        private string method_;
        private List<object> params_;
        private object rval_;
        private bool wantApp_;

        public static implicit operator Action<UIApplication>(CallDllHelper helper)
        {
            return new Action<UIApplication>(helper.invoke);
        }
    }
}
