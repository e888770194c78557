using System;
using System.Reflection;
using System.Windows.Forms;

namespace Common
{
    public static class ControlExtensions
    {
        /// <summary>
        /// A new control of the same type that shows what the source shows: each public read-write property is copied
        /// but Parent, WindowTarget and Visible; null where the type cannot be made
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static Control CloneControl(this Control source)
        {
            Control result;
            try
            {
                result = (Control)Activator.CreateInstance(source.GetType());
            }
            catch (MemberAccessException)
            {
                // no public constructor without parameters, or an abstract type
                return null;
            }
            catch (TargetInvocationException)
            {
                return null;
            }

            foreach (PropertyInfo property in source.GetType().GetProperties())
            {
                // Parent and WindowTarget would tie the clone to the source's window; Visible reads false while its form is hidden
                if (property.GetGetMethod() == null || property.GetSetMethod() == null || property.GetIndexParameters().Length > 0
                    || property.Name == "Parent" || property.Name == "WindowTarget" || property.Name == "Visible")
                {
                    continue;
                }
                try
                {
                    property.SetValue(result, property.GetValue(source, null), null);
                }
                catch (TargetInvocationException)
                {
                    // a setter that refuses the value, as a ListBox's SelectedIndex without its items
                }
            }
            return result;
        }
    }
}
