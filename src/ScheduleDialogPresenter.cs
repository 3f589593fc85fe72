/*
 * Keeps the execution given to Handle. On RunAsync it sets that execution on the dialog model and
 * shows a ScheduleDialog bound to the model in the named DialogHost, awaiting until the dialog
 * closes.
 */
using System.Threading.Tasks;
using App.Ui;
using MaterialDesignThemes.Wpf;

public sealed class ScheduleDialogPresenter : IScheduleHandler, IDialogLauncher
{
	private readonly IDialog _dialog;

	private ExecutionDto _execution;

	public ScheduleDialogPresenter(IDialog dialog)
	{
		_dialog = dialog;
	}

	public void Handle(ExecutionDto execution)
	{
		_execution = execution;
	}

	public async Task RunAsync()
	{
		_dialog.RealTimeScheduleExecution = _execution;
		ScheduleDialog view = new ScheduleDialog
		{
			DataContext = _dialog
		};
		await DialogHost.Show(view, StringResolver.ResolveString(-406625039));
	}
}
