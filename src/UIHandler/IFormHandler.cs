/*
 * Builds and shows the prediction popup; DiseaseRecommander reads PopupPredictDisease's integer as
 * a result count, zero meaning none.
 */
using galtaVia.Features.PredictDisease;
using System.Threading;
using System.Threading.Tasks;

namespace galtaVia.UIHandler
{
    public interface IFormHandler
    {
        System.Windows.Forms.Form CreatePredictDiseaseView(PredictDiseaseArgs args);

        Task<int> PopupPredictDisease(PredictDiseaseArgs args, CancellationToken token);

        void HideForm();
        void Dispose();
    }
}
