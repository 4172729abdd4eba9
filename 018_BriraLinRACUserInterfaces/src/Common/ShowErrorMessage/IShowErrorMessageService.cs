/*
 * Shows error messages from a model check or from project data for a Revit application. It also
 * starts or stops idling work and saves model check results.
 */
using System.Collections.Generic;
using Autodesk.Revit.UI;

namespace BriraLin.RAC.UserInterfaces.Common.ShowErrorMessage
{
	public interface IShowErrorMessageService
	{
		void ShowErrorMessagesByModelCheck(IList<ErrorMessage> errorMessages, UIApplication uiApp);

		void ShowErrorMessagesByProjectData(UIApplication uiApp);

		void CancelIdling(UIApplication uiApp);

		void RunIdling(UIApplication uiApp);

		void SaveModelCheckResults();
	}
}
