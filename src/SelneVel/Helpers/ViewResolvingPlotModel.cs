/*
 * Plot model that re-implements IPlotModel.AttachPlotView so that attaching a new view first
 * detaches the model from its current one. It does this by calling the base class's private attach
 * method through reflection.
 */
using System;
using System.Linq;
using System.Reflection;
using OxyPlot;

namespace SelneVel.Helpers
{
	public class ViewResolvingPlotModel : PlotModel, IPlotModel
	{
		// Workaround: http://stackoverflow.com/questions/37274113/can-not-the-get-plotview-attached-to-ipplotmodel-in-tracker
        private static readonly Type _baseType = typeof(ViewResolvingPlotModel).BaseType;

        /// <summary>
        /// The lookup runs once per type: it takes the first private, final instance method
        /// declared on PlotModel whose name ends with the given suffix.
        /// </summary>
        private static readonly MethodInfo _attachPlotViewMethod = _baseType.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                                                                            .Where(x => ( x.IsPrivate)&& x.IsFinal)
                                                                            .Where(x => x.Name.EndsWith("x2fe7a5c240c3bf37f3b07d779d346fd4be3faa0c62d08106af4c1d65a03aadef"))
                                                                            .FirstOrDefault();

		/// <summary>
		/// Attaching null, or the view that is already attached, skips the detach step.
		/// </summary>
		void IPlotModel.AttachPlotView(IPlotView view)
		{
            // detach from current view first if we're not already detached
			if( view != null && PlotView != null && !Equals( view, PlotView ) )
			{
                // invoke attachPlotView(null)
                _attachPlotViewMethod.Invoke(this, new object[] { null });
			}

            // attach to new plot view
            _attachPlotViewMethod.Invoke(this, new object[] { view });
		}
	}
}
