/*
 * Keeps one instance per panel type and shows them one at a time. exFormShow refuses while any
 * panel is locked. Otherwise it resolves the class name, reuses the listed instance or builds one
 * from DeviceList and hands it to the owner, then hides the other running panels and shows that
 * one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MultiMonitorControler.Panels;
using System.Windows.Forms;
using TouchDeviceClass;

namespace MultiMonitorControler.Forms
{
    internal class MainFormPanel
    {
        private List<BaseForm> FormList = new List<BaseForm>();

        public bool GetFormStateLock()
        {
            if (FormList.Where(t => t.State == BaseForm.FormState.LOCK).Count() == 0)
            {
                return false;
            }
            return true;
        }

        public BaseForm GetForm(Type type)
        {
            var rs = FormList.Where(t => t.GetType() == type);
            if (rs.Count() == 0)
            {
                return null;
            }
            return rs.First();
        }

        public void Hide(string FormName)
        {
            // Only panels in RUN state with a different Name are hidden, so the target and panels
            // in any other state stay as they are.
            foreach (BaseForm form in FormList.Where(t => (t.State == BaseForm.FormState.RUN && !t.Name.Equals(FormName))))
            {
                form.HideEx();
            }
        }


        public bool exFormShow(MainForm owner, string className, TouchDeviceClass.DataForm DeviceList)
        {
            if (GetFormStateLock())
            {
                return false;
            }


            // An unresolvable name gives null, GetForm then finds nothing, CreateInstance throws,
            // and the catch returns false.
            Type type = Type.GetType(className);
            BaseForm form = GetForm(type);
            if (form == null)
            {
                try
                {
                    form = (BaseForm)Activator.CreateInstance(type, System.Reflection.BindingFlags.CreateInstance, null, new object[] { DeviceList }, null);
                    FormList.Add(form);
                    owner.AddPanel(form);
                }
                catch
                {
                    return false;
                }
            }
            Hide(form.Name);
            form.ShowEx();


            return true;
        }
    }
}
