/*
 * Opens the prediction popup for a set of codes. It fetches predictions, drops codes that have
 * none, and shows a single cached view and presenter pair, rebuilding it only when it is missing
 * or disposed. The returned count is the number of codes that were shown. CreatePredictDiseaseView
 * builds a separate pair that is not cached.
 */
using ConvenientLib.DI;
using galtaVia.Features.PredictDisease;
using galtaVia.Services;
using pelnodexModCommon;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace galtaVia.UIHandler
{
    public class FormHandler : IFormHandler, IDisposable
    {
        readonly IPresenterFactory _presenterFactory;
        readonly IPredictService _predictService;
        (PredictDiseaseView? view, PredictDiseasePresenter? presenter) _predictDiseaseTp;

        public FormHandler(IPresenterFactory presenterFactory, IPredictService predictService)
        {
            _presenterFactory = presenterFactory;
            _predictService = predictService;
        }

        public Form? CreatePredictDiseaseView(PredictDiseaseArgs args)
        {
            var (view, _) = _presenterFactory.Create<IPredictDiseaseView, PredictDiseaseView
                , PredictDiseasePresenter, PredictDiseaseArgs>(args);

            return view;
        }

        public async Task<int> PopupPredictDisease(PredictDiseaseArgs args, CancellationToken token)
        {
            if (!args.YCodes.Any())
            {
                return 0;
            }

            List<SkDataResult> skResults = await _predictService.GetPredictDiseases(args.YCodes);
            // Calling Any on each SkDatas enumerates its lazy sequence, which already runs name
            // lookups.
            skResults = skResults.FindAll(s => s.SkDatas.Any());

            int resultCount = skResults.Count();

            if (resultCount == 0)
            {
                return 0;
            }

            // A reused pair keeps the args it was created with, and this call's args reach the
            // factory only when a new pair is built.
            if (_predictDiseaseTp.view == null || _predictDiseaseTp.view.IsDisposed)
            {
                _predictDiseaseTp = _presenterFactory.Create<IPredictDiseaseView, PredictDiseaseView
                    , PredictDiseasePresenter, PredictDiseaseArgs>(args);
            }

            _predictDiseaseTp.view.Show(skResults.Count);
            await _predictDiseaseTp.presenter!.LoadPredictDatas(skResults, token);
            return resultCount;
        }

        public void Dispose()
        {
            _predictDiseaseTp.view?.Close();
            // Closes the view and drops the presenter but keeps the view reference.
            _predictDiseaseTp.presenter = null;
        }

        public void HideForm()
        {
            _predictDiseaseTp.view?.HideForm(false);
        }
    }
}
