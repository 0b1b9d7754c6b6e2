using SellaFen.Data;
using SellaFen.Data.Exceptions;
using SellaFen.Models;
using System.Threading.Tasks;

namespace SellaFen.ViewModels
{
	/// <summary>
	/// Base of the student-info and family-info steps: each step saves its own answers with the
	/// registration step it has reached.
	/// </summary>
	public abstract class RegistrationBaseViewModel : BaseViewModel
	{
		/// <summary>
		/// Posts the answers to configure/scenario. The member names of partialUpdate are the
		/// field names saved. Throws NoResponseException or RestResponseException when the save
		/// fails; the stored step moves on only after a successful save.
		/// </summary>
		protected async Task SavePartial(object partialUpdate, int lastRegistrationStep)
		{
			Tools.callFromService = "RegistrationView";
			var response = await GlobalMethod.ExecuteScenario(partialUpdate);
			if (response == null)
			{
				throw new NoResponseException("No response received during save.");
			}

			if (response.status_code != Tools.successfull_api)
			{
				var respObj = Tools.deserialize_json<Error_Status_Response>(response.response_body);
				throw new RestResponseException(response, respObj.StatusMsg);
			}

			GlobalMethod.UpdateLastRegistration(lastRegistrationStep);
		}
	}
}
