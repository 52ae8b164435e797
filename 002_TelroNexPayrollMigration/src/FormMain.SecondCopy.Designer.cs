using System;
using System.Collections.Generic;

namespace TelroNex.Payroll.Migration
{
    partial class FormMain
    {
        async void FormMain_Load(object sender, EventArgs e)
        {
            myChangeSelectFlatFunctionList = new Dictionary<string, Action<bool>>();
            await System.Threading.Tasks.TaskEx.Run(() =>
            {
                InitializeMappingModel();
                InitializeFormRenderingModelMapping();
            });
                        
        }
    }
}
