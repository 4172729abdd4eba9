// Stand-in for Stimulsoft.Report.StiReport (no vendor source recalled; written from the callers in
// the parts). A plain report object: it holds its pages, variables and the data registered with
// it; Render fills the texts' {name} parts from them. Templates are read in the stand-in's own
// plain XML form (see stubs/Stimulsoft/README.md), not the vendor's.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Dictionary;

namespace Stimulsoft.Report
{
    public enum StiSortDirection
    {
        Asc,
        Desc
    }

    public class StiReport
    {
        static readonly Regex Expression = new Regex(@"\{([^{}]+)\}");

        public StiReport()
        {
            this.Dictionary = new StiDictionary();
            this.Pages = new StiPagesCollection();
            this.RenderedPages = new StiPagesCollection();
            this.DataStore = new Dictionary<string, object>();
            this.BusinessObjects = new Dictionary<string, object>();
            this.Pages.Add(new StiPage { Name = "Page1" });
        }

        public string ReportName { get; set; }

        public StiDictionary Dictionary { get; private set; }

        /// <summary>The template's pages.</summary>
        public StiPagesCollection Pages { get; private set; }

        /// <summary>The pages the last Render made.</summary>
        public StiPagesCollection RenderedPages { get; private set; }

        /// <summary>The data registered with RegData, by name.</summary>
        internal Dictionary<string, object> DataStore { get; private set; }

        /// <summary>The objects registered with RegBusinessObject, by name.</summary>
        internal Dictionary<string, object> BusinessObjects { get; private set; }

        /// <summary>A variable's value; setting one the dictionary lacks adds it.</summary>
        public object this[string name]
        {
            get
            {
                var variable = this.Dictionary.Variables[name];
                return variable == null ? null : variable.ValueObject;
            }
            set
            {
                var variable = this.Dictionary.Variables[name];
                if (variable == null) this.Dictionary.Variables.Add(name, value);
                else variable.ValueObject = value;
            }
        }

        public void RegData(DataSet dataSet)
        {
            foreach (DataTable table in dataSet.Tables) this.RegData(table);
        }

        public void RegData(DataTable table)
        {
            this.RegData(table.TableName, table);
        }

        public void RegData(string name, object data)
        {
            this.RegData(name, name, data);
        }

        /// <summary>
        /// The alias is ignored in this stub, while Stimulsoft keeps it as the data source's alias.
        /// </summary>
        public void RegData(string name, string alias, object data)
        {
            this.DataStore[name] = data;
        }

        public void RegBusinessObject(string name, object value)
        {
            this.BusinessObjects[name] = value;
        }

        /// <summary>
        /// The category is dropped in this stub, while Stimulsoft files the object under it.
        /// </summary>
        public void RegBusinessObject(string category, string name, object value)
        {
            this.RegBusinessObject(name, value);
        }

        /// <summary>Reads a template file.</summary>
        public StiReport Load(string path)
        {
            return this.LoadFromString(File.ReadAllText(path, Encoding.UTF8));
        }

        public StiReport Load(byte[] bytes)
        {
            return this.Load(new MemoryStream(bytes));
        }

        public StiReport Load(Stream stream)
        {
            using (var reader = new StreamReader(stream, Encoding.UTF8))
            {
                return this.LoadFromString(reader.ReadToEnd());
            }
        }

        /// <summary>
        /// Reads a template: its name, variables, pages and their texts and footer bands.
        /// </summary>
        public StiReport LoadFromString(string template)
        {
            var root = XElement.Parse(template);
            this.ReportName = (string)root.Attribute("Name") ?? this.ReportName;
            this.Dictionary.Variables.Clear();
            foreach (var v in root.Elements("Variable"))
            {
                var type = Type.GetType((string)v.Attribute("Type") ?? "System.String") ?? typeof(string);
                var variable = new StiVariable((string)v.Attribute("Category") ?? string.Empty, (string)v.Attribute("Name"), (string)v.Attribute("Alias") ?? (string)v.Attribute("Name"),
                    (string)v.Attribute("Description") ?? string.Empty, type, (string)v.Attribute("Value"), false);
                if ((string)v.Attribute("InitBy") == "Expression") variable.InitBy = StiVariableInitBy.Expression;
                this.Dictionary.Variables.Add(variable);
            }
            this.Pages.Clear();
            foreach (var p in root.Elements("Page"))
            {
                var page = new StiPage { Name = (string)p.Attribute("Name") };
                page.PageWidth = Number(p, "Width", page.PageWidth);
                page.PageHeight = Number(p, "Height", page.PageHeight);
                page.Margin = Number(p, "Margin", page.Margin);
                ReadComponents(p, page, page);
                this.Pages.Add(page);
            }
            this.RenderedPages.Clear();
            return this;
        }

        static void ReadComponents(XElement element, StiContainer container, StiPage page)
        {
            foreach (var c in element.Elements())
            {
                StiComponent component;
                if (c.Name == "Text")
                {
                    StiTextHorAlignment alignment;
                    var text = new StiText { Text = c.Value };
                    if (Enum.TryParse((string)c.Attribute("HorAlignment"), out alignment)) text.HorAlignment = alignment;
                    component = text;
                }
                else if (c.Name == "FooterBand")
                {
                    var band = new StiFooterBand();
                    ReadComponents(c, band, page);
                    component = band;
                }
                else
                {
                    continue;
                }
                component.Name = (string)c.Attribute("Name");
                component.Left = Number(c, "Left", 0);
                component.Top = Number(c, "Top", 0);
                component.Width = Number(c, "Width", 0);
                component.Height = Number(c, "Height", 0);
                component.Page = page;
                container.Components.Add(component);
            }
        }

        static double Number(XElement element, string name, double fallback)
        {
            double value;
            var text = (string)element.Attribute(name);
            return text != null && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : fallback;
        }

        /// <summary>
        /// Nothing to compile here: the {name} parts are read when the report renders.
        /// </summary>
        public void Compile()
        {
        }

        /// <summary>The component of this name on any page; null when there is none.</summary>
        public StiComponent GetComponentByName(string name)
        {
            return this.Pages.SelectMany(p => AllComponents(p)).FirstOrDefault(c => c.Name == name);
        }

        static IEnumerable<StiComponent> AllComponents(StiContainer container)
        {
            foreach (var component in container.Components)
            {
                yield return component;
                var inner = component as StiContainer;
                if (inner != null)
                {
                    foreach (var c in AllComponents(inner)) yield return c;
                }
            }
        }

        public void Render()
        {
            this.Render(false);
        }

        /// <summary>
        /// Makes the rendered pages: each template page with its texts filled. A text naming a
        /// column of a data source ({Source.Column}) is repeated for each row of that source, one
        /// under the other; {Name} is a variable (or a registered value) and an unknown name stays
        /// as written.
        /// </summary>
        public void Render(bool showProgress)
        {
            // showProgress is never read in this stub, while Stimulsoft shows a progress window
            // during rendering when it is true.
            this.RenderedPages.Clear();
            foreach (var page in this.Pages)
            {
                var rendered = new StiPage { Name = page.Name, PageWidth = page.PageWidth, PageHeight = page.PageHeight, Margin = page.Margin };
                this.RenderInto(page, rendered, rendered);
                this.RenderedPages.Add(rendered);
            }
        }

        void RenderInto(StiContainer source, StiContainer target, StiPage page)
        {
            foreach (var component in source.Components)
            {
                var text = component as StiText;
                var container = component as StiContainer;
                if (text != null)
                {
                    var rows = this.RowsOf(text.Text);
                    for (int i = 0; i < rows.Count; i++)
                    {
                        var copy = (StiText)text.CloneEmpty();
                        copy.Top = text.Top + i * text.Height;
                        copy.Page = page;
                        copy.Text = this.Fill(text.Text, rows[i]);
                        target.Components.Add(copy);
                    }
                }
                else if (container != null)
                {
                    var copy = (StiContainer)Activator.CreateInstance(container.GetType());
                    copy.Name = container.Name;
                    copy.Left = container.Left;
                    copy.Top = container.Top;
                    copy.Width = container.Width;
                    copy.Height = container.Height;
                    copy.Border = container.Border;
                    copy.Page = page;
                    this.RenderInto(container, copy, page);
                    target.Components.Add(copy);
                }
            }
        }

        /// <summary>
        /// The rows a text is filled from: those of the first data source one of its {Source.Column}
        /// parts names, or a single empty row.
        /// </summary>
        List<KeyValuePair<string, object>> RowsOf(string text)
        {
            foreach (Match match in Expression.Matches(text ?? string.Empty))
            {
                var name = match.Groups[1].Value.Trim();
                var dot = name.IndexOf('.');
                if (dot <= 0) continue;
                var sourceName = name.Substring(0, dot);
                var rows = Rows(this.DataOf(sourceName));
                if (rows != null) return rows.Select(r => new KeyValuePair<string, object>(sourceName, r)).ToList();
            }
            return new List<KeyValuePair<string, object>> { new KeyValuePair<string, object>(null, null) };
        }

        object DataOf(string name)
        {
            object data;
            if (this.DataStore.TryGetValue(name, out data) || this.BusinessObjects.TryGetValue(name, out data)) return data;
            var source = this.Dictionary.DataSources[name];
            return source == null ? null : source.Data;
        }

        static IEnumerable<object> Rows(object data)
        {
            var table = data as DataTable;
            if (table != null) return table.Rows.Cast<object>();
            if (data == null || data is string || data is IDictionary) return null;
            var list = data as IEnumerable;
            return list == null ? null : list.Cast<object>();
        }

        string Fill(string text, KeyValuePair<string, object> row, int depth = 0)
        {
            if (depth > 8) return text;
            return Expression.Replace(text ?? string.Empty, m =>
            {
                var name = m.Groups[1].Value.Trim();
                var dot = name.IndexOf('.');
                if (dot > 0)
                {
                    var sourceName = name.Substring(0, dot);
                    var member = name.Substring(dot + 1);
                    var item = sourceName == row.Key ? row.Value : this.DataOf(sourceName);
                    if (item != null && (sourceName == row.Key || Rows(item) == null))
                    {
                        var value = Member(item, member);
                        return value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
                    }
                    return m.Value;
                }
                var variable = this.Dictionary.Variables[name];
                if (variable != null)
                {
                    if (variable.InitBy == StiVariableInitBy.Expression) return this.Fill(variable.Value, row, depth + 1);
                    return Convert.ToString(variable.ValueObject, CultureInfo.CurrentCulture);
                }
                object registered;
                if (this.DataStore.TryGetValue(name, out registered) && Rows(registered) == null) return Convert.ToString(registered, CultureInfo.CurrentCulture);
                return m.Value;
            });
        }

        static object Member(object item, string member)
        {
            var dataRow = item as DataRow;
            if (dataRow != null) return dataRow.Table.Columns.Contains(member) ? dataRow[member] : null;
            var dictionary = item as IDictionary<string, object>;
            if (dictionary != null)
            {
                object value;
                return dictionary.TryGetValue(member, out value) ? value : null;
            }
            var property = TypeDescriptor.GetProperties(item)[member];
            return property == null ? null : property.GetValue(item);
        }
    }
}
