using System.Drawing;

namespace LANDARA.DesignControls
{
    /// <summary>
    /// An info line with one caption and one wide value.
    /// </summary>
    public class InfoLine1Elem : InfoLine
    {
        public InfoLine1Elem()
        {
            BackgroundImage = InfoGroupResource.InfoLine1elem;
            Height = 20;
            _labels = new AALabel[1];
            _subLabels = new AALabel[1];
            _values = new AALabel[1];
            _AddLabel(0, 0, 0, 120, 20);
            _AddValue(0, 125, 0, 380, 20);
        }
    }

    /// <summary>
    /// An info line with two caption and value pairs.
    /// </summary>
    public class InfoLine2Elem : InfoLine
    {
        public InfoLine2Elem()
        {
            BackgroundImage = InfoGroupResource.InfoLine2elem;
            Height = 20;
            _labels = new AALabel[2];
            _subLabels = new AALabel[2];
            _values = new AALabel[2];
            for (int i = 0; i < 2; i++)
            {
                _AddLabel(i, i * 255, 0, 120, 20);
                _AddValue(i, i * 255 + 125, 0, 125, 20);
            }
        }
    }

    /// <summary>
    /// An info line with three caption and value pairs.
    /// </summary>
    public class InfoLine3Elem : InfoLine
    {
        public InfoLine3Elem()
        {
            BackgroundImage = InfoGroupResource.InfoLine3elem;
            Height = 20;
            _labels = new AALabel[3];
            _subLabels = new AALabel[3];
            _values = new AALabel[3];
            for (int i = 0; i < 3; i++)
            {
                _AddLabel(i, i * 170, 0, 80, 20);
                _AddValue(i, i * 170 + 85, 0, 80, 20);
            }
        }
    }
}
