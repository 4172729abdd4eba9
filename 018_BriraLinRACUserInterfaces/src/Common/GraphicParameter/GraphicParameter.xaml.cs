/*
 * Hosts an ActiveX AxDalvoTec4 control inside a WPF UserControl through a WindowsFormsHost, and
 * keeps the control's file name, its first item's ID and that item's value in step with three
 * dependency properties. InitDalvoTec builds the control lazily. It runs from the JitPath setter
 * or when a JitLoaded handler is attached, and only once a non-empty JitPath exists. Before that,
 * the change callbacks just store values. Afterwards they write straight to the control, and edits
 * made inside the control flow back into ParameterOrder.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.IO;
using AxPelroTix;

namespace BriraLin.RAC.UserInterfaces.Common.GraphicParameter
{
    public partial class GraphicParameter : UserControl
    {
        #region MemberVariables
        /// <summary>
        /// Null until InitDalvoTec runs; OnJitPathChanged and OnParameterOrderChanged test it to
        /// decide whether to forward a new value.
        /// </summary>
        private AxDalvoTec4 dalvoTec;
        public static DependencyProperty JitPathProperty;
        public static DependencyProperty ParameterOrderProperty;
        public static readonly RoutedEvent JitLoadedEvent;
        public static DependencyProperty SelectedParameterProperty;
        /// <summary>
        /// Set at the end of InitDalvoTec so that later JitPath sets or JitLoaded subscriptions do
        /// not add a second host and control.
        /// </summary>
        private bool isInitialized;
        #endregion

        static GraphicParameter()
        {
            JitPathProperty = DependencyProperty.Register("JitPath", typeof(string), typeof(GraphicParameter), new PropertyMetadata(new PropertyChangedCallback(OnJitPathChanged)));
            JitLoadedEvent = EventManager.RegisterRoutedEvent("JitLoaded", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(GraphicParameter));

            ParameterOrderProperty = DependencyProperty.Register("ParameterOrder", typeof(string), typeof(GraphicParameter), new PropertyMetadata(new PropertyChangedCallback(OnParameterOrderChanged)));

            SelectedParameterProperty = DependencyProperty.Register("SelectedParameter", typeof(GraphicParameterItem), typeof(GraphicParameter), new PropertyMetadata(new PropertyChangedCallback(OnSelectedParameterChanged)));
        }

        public GraphicParameter()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Makes the hosted control repaint when WPF layout changes this control's width or height;
        /// before the control is created, only the base call runs.
        /// </summary>
        protected override void OnRenderSizeChanged(SizeChangedInfo info)
        {
            if ((info.HeightChanged || info.WidthChanged) && dalvoTec != null)
                dalvoTec.Refresh();

            base.OnRenderSizeChanged(info);
        }

        /// <summary>
        /// Creates the ActiveX control at most once; an empty JitPath or an earlier run returns at
        /// once. It hosts the control, wires the edit events and resets the control. It then
        /// applies any stored ParameterOrder to item 0, loads the file and raises JitLoaded.
        /// </summary>
        private void InitDalvoTec()
        {
            if (string.IsNullOrEmpty(this.JitPath) || this.isInitialized)
                return;

            this.dalvoTec = new AxDalvoTec4();

            // Adds the host to the grid declared in the XAML, so the ActiveX control appears
            // inside this UserControl.
            this.grid.Children.Add(new WindowsFormsHost { Child = dalvoTec });

            this.dalvoTec.OLEDragMode = AxPelroTix.OLEDragConstants.thrOLEDragManual;
            this.dalvoTec.BeforeEdit += new AxPelroTix._DDalvoTecEvents4_BeforeEditEventHandler(this.OnBeforeEdit);
            this.dalvoTec.EditChanged += new AxPelroTix._DDalvoTecEvents4_EditChangedEventHandler(this.OnEditChanged);
            
            this.dalvoTec.Reset();

            dalvoTec.Visible = true;

            // Writes the stored value back through the setter. That setter only writes the ID when
            // the control's FileName names an existing file, so the ID is also assigned explicitly
            // below.
            this.ParameterOrder = (string)base.GetValue(ParameterOrderProperty);
            if (!string.IsNullOrEmpty(this.ParameterOrder))
                this.dalvoTec.get_Item(0).ID = this.ParameterOrder;

            // Loading the file comes right before JitLoaded is raised, so handlers see the control
            // with JitPath already applied.
            dalvoTec.FileName = this.JitPath;
            this.RaiseEvent(new RoutedEventArgs(JitLoadedEvent));
            this.isInitialized = true;
        }

        /// <summary>
        /// Cancels any edit the control starts in the section named iconTable; edits in every other
        /// section go ahead.
        /// </summary>
        private void OnBeforeEdit(object sender, AxPelroTix._DDalvoTecEvents4_BeforeEditEvent e)
        {
            switch (e.section)
            {
                case "iconTable":
                    e.cancel = true;
                    break;
            }
        }

        /// <summary>
        /// Copies the ID reported by the control into ParameterOrder; an ID equal to the current
        /// value returns early, so no redundant property write follows. Exceptions are caught so
        /// they do not escape into the ActiveX event call.
        /// </summary>
        private void OnEditChanged(object sender, AxPelroTix._DDalvoTecEvents4_EditChangedEvent e)
        {
            try
            {
                if (e.ID == this.ParameterOrder)
                    return;

                this.ParameterOrder = e.ID;
            }
            catch (Exception exception)
            {
                var str = string.Concat(exception.Message, Environment.NewLine, exception.StackTrace);
            }
        }

        /// <summary>
        /// Setting through this wrapper also calls InitDalvoTec, so the first non-empty path
        /// creates the control. Bindings and SetValue reach only OnJitPathChanged, which does
        /// nothing before the control exists.
        /// </summary>
        public string JitPath
        {
            get { return (string)GetValue(JitPathProperty); }
            set { 
                SetValue(JitPathProperty, value);
                InitDalvoTec();
            }
        }

        /// <summary>
        /// Before the slide is created, only the property value changes; InitDalvoTec later reads
        /// it.
        /// </summary>
        static void OnJitPathChanged(DependencyObject dp, DependencyPropertyChangedEventArgs e)
        {
            GraphicParameter element = (dp as GraphicParameter);
            if (element.dalvoTec == null)
                return;
            element.dalvoTec.FileName = ((string)e.NewValue);
        }


        /// <summary>
        /// The setter writes item 0's ID only when the control exists and its FileName is an
        /// existing file on disk; OnParameterOrderChanged separately writes it whenever the value
        /// changes and the control exists.
        /// </summary>
        public string ParameterOrder
        {
            get { return (string)GetValue(ParameterOrderProperty); }
            set {
                SetValue(ParameterOrderProperty, value);

                if (this.dalvoTec != null && File.Exists(this.dalvoTec.FileName))
                    this.dalvoTec.get_Item(0).ID = value;
            }
        }

        static void OnParameterOrderChanged(DependencyObject dp, DependencyPropertyChangedEventArgs e)
        {
            var element = (dp as GraphicParameter);
            if (element.dalvoTec == null)
                return;
            element.dalvoTec.get_Item(0).ID = ((string)e.NewValue);
        }

        /// <summary>
        /// Attaching a handler also builds the slide, so a JitPath already set gets loaded when a
        /// listener subscribes.
        /// </summary>
        public event RoutedEventHandler JitLoaded
        {
            add
            {
                base.AddHandler(JitLoadedEvent, value);
                InitDalvoTec();
            }
            remove
            {
                base.RemoveHandler(JitLoadedEvent, value);
            }
        }

        public GraphicParameterItem SelectedParameter
        {
            get
            {
                return (GraphicParameterItem)GetValue(SelectedParameterProperty);
            }
            set
            {
                SetValue(SelectedParameterProperty, value);
            }
        }

        /// <summary>
        /// Pushes the new item's ParameterValue into item 0 of the control. When the new item is
        /// null or has no value, the previous item's value is written instead, and when neither has
        /// one nothing is written. Example: switching from an item with value "5" to null writes
        /// "5" again. The control is refreshed in every case.
        /// </summary>
        static void OnSelectedParameterChanged(DependencyObject dp, DependencyPropertyChangedEventArgs e)
        {
            var elem = (dp as GraphicParameter);
            if (e.NewValue != null && ((GraphicParameterItem)e.NewValue).ParameterValue != null)
            {
                elem.dalvoTec.get_Item(0).set_Value(((GraphicParameterItem)e.NewValue).ParameterValue);
            }
            else if (e.OldValue != null && ((GraphicParameterItem)e.OldValue).ParameterValue != null)
            {
                elem.dalvoTec.get_Item(0).set_Value(((GraphicParameterItem)e.OldValue).ParameterValue);
            }
            elem.dalvoTec.Refresh();
        }
    }
}
