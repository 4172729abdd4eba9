/*
 * Observable list of templates that reacts to default changes: InsertTemplate subscribes to a
 * template's notifications before inserting it, and when a watched template's "IsDefault" turns
 * true the handler clears the flag on every other template, then calls SetDefault on all of them.
 * Templates added through AddTemplate or base Add aren't subscribed.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows;

namespace BriraLin.RAC.UserInterfaces.UI.MethodsManage.MethodViewModels
{
    public class TemplateBaseCollection : ObservableCollection<TemplateBase>
    {
        private IList<TemplateBase> templates;
        public void AddTemplate(TemplateBase template)
        {
            base.Add(template);
        }

        public void InsertTemplate(int index, TemplateBase template)
        {

            template.PropertyChanged += new PropertyChangedEventHandler(template_PropertyChanged);
            base.Insert(index, template);
        }

        public void RemoveTemplate(TemplateBase template)
        {
            if (template != null)
            {
                base.Remove(template);
                
            }
        }

        void template_PropertyChanged(object sender1, PropertyChangedEventArgs e1)
        {
            if (e1.PropertyName == "IsDefault")
            {
                TemplateBase selectedTemplate1 = (TemplateBase)sender1;
                // Example: with A default and both inserted through InsertTemplate, setting B true
                // sets A false; A's notification re-enters this handler with IsDefault false,
                // which skips the clearing and only runs the SetDefault loop.
                if (selectedTemplate1.IsDefault == true)
                {
                    foreach (var template in this)
                    {
                        if (template != selectedTemplate1)
                        {
                            template.IsDefault = false;
                        }
                    }
                }

                foreach (var template in this)
                {
                     // Runs whether the template was switched on or off.
                     template.SetDefault(selectedTemplate1.IsDefault);
                }
            }
        }
    }
}
