// Stand-in for ControlzEx's PackIconBase<TKind> (not served): an icon control that draws the path
// data its subclass maps to the chosen Kind.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Shapes;

namespace ControlzEx
{
    public abstract class PackIconBase<TKind> : Control
        where TKind : struct
    {
        public static readonly DependencyProperty KindProperty =
            DependencyProperty.Register(nameof(Kind), typeof(TKind), typeof(PackIconBase<TKind>),
                new PropertyMetadata(default(TKind), (d, e) => ((PackIconBase<TKind>)d).UpdateData()));

        private static readonly DependencyPropertyKey DataPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(Data), typeof(string), typeof(PackIconBase<TKind>), new PropertyMetadata(null));

        public static readonly DependencyProperty DataProperty = DataPropertyKey.DependencyProperty;

        private static Lazy<IDictionary<TKind, string>> _dataIndex;

        static PackIconBase()
        {
            var path = new FrameworkElementFactory(typeof(Path));
            path.SetValue(Shape.StretchProperty, System.Windows.Media.Stretch.Uniform);
            path.SetBinding(Path.DataProperty, new Binding(nameof(Data)) { RelativeSource = RelativeSource.TemplatedParent });
            path.SetBinding(Shape.FillProperty, new Binding(nameof(Foreground)) { RelativeSource = RelativeSource.TemplatedParent });
            TemplateProperty.OverrideMetadata(typeof(PackIconBase<TKind>),
                new FrameworkPropertyMetadata(new ControlTemplate(typeof(PackIconBase<TKind>)) { VisualTree = path }));
        }

        protected PackIconBase(Func<IDictionary<TKind, string>> dataIndexFactory)
        {
            if (dataIndexFactory == null)
            {
                throw new ArgumentNullException(nameof(dataIndexFactory));
            }

            if (_dataIndex == null)
            {
                _dataIndex = new Lazy<IDictionary<TKind, string>>(dataIndexFactory);
            }

            UpdateData();
        }

        public TKind Kind
        {
            get => (TKind)GetValue(KindProperty);
            set => SetValue(KindProperty, value);
        }

        public string Data
        {
            get => (string)GetValue(DataProperty);
            private set => SetValue(DataPropertyKey, value);
        }

        private void UpdateData()
        {
            string data = null;
            _dataIndex?.Value.TryGetValue(Kind, out data);
            Data = data;
        }
    }
}
