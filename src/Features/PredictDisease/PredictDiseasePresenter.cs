/*
 * Bridges the prediction view and its caller. Initialize keeps the args and subscribes to the
 * view's send and hide events, so it must run before those events fire. Sending turns the selected
 * rows into a deduplicated list for the OnSend callback. Hiding posts like counts for each code
 * group to the service and then raises OnClose. LoadPredictDatas pushes fetched results into the
 * view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ConvenientLib.DI;

namespace galtaVia.Features.PredictDisease
{
    public class PredictDiseasePresenter : PresenterBase<IPredictDiseaseView, PredictDiseaseArgs>
    {
        readonly API.Services.IPredictDiseaseService _predictDiseaseService;
        PredictDiseaseArgs? _args;

        public PredictDiseasePresenter(API.Services.IPredictDiseaseService predictDiseaseService)
        {
            _predictDiseaseService = predictDiseaseService;
        }

        public override void Initialize(PredictDiseaseArgs args)
        {
            _args = args;
            View.OnSend += View_OnSend;
            View.OnHide += View_OnHide;
        }

        /// <summary>
        /// Rows from all groups are flattened, so an item selected under two keys with the same
        /// Text yields one SendItem, and GroupBy keeps the first occurrence.
        /// </summary>
        private void View_OnSend(Dictionary<string, List<Controls.UpDownData>> data)
        {
            var updownDatas = data.Values.SelectMany(x => x);

            _args?.OnSend?.Invoke(updownDatas.Where(x => x.Selected)
                .Select(x => new Models.SendItem { Code = x.Text, Name = x.Description })
                .GroupBy(x => x.Code).Select(x => x.First()).ToList());
        }

        private async void View_OnHide(bool isSended, Dictionary<string, List<Controls.UpDownData>> data)
        {
            // One upsert per dictionary key runs concurrently, and OnClose is raised only after
            // every one has finished.
            await Task.WhenAll(data.Select(x => UpsertLikeCount(isSended, x.Key, x.Value)));

            _args?.OnClose?.Invoke();
        }

        async Task UpsertLikeCount(bool isSended, string yCode, List<Controls.UpDownData> updownDatas)
        {
            // An item counts as a like when it is sent while selected or is marked Up, so an
            // unselected Down item goes out with Like false.
            var datas = updownDatas.Where(x =>
                (isSended && x.Selected) ||  //보내기 Y
                x.UpDownState != Controls.UpDownState.None //추가/제거 O
                ).Select(x => new API.Dtos.UpsertSkLikeCountData
            {
                YCode = yCode,
                SkCode=x.Text.ToUpper(),
                Like = (isSended && x.Selected) || x.UpDownState == Controls.UpDownState.Up,
            }).ToList();

            if (datas.Count ==0)
            {
                return;
            }

            var param = new API.Dtos.UpsertSkLikeCountDto { Datas = datas };
            
            await _predictDiseaseService.UpsertSkLikeCount(param);
        }

        internal async Task LoadPredictDatas(List<SkDataResult> skResults, CancellationToken token)
        {
            View.IsSingle = skResults.Count == 1;
            await View.SetPredictDatas(skResults, token);
        }
    }

    public class PredictDiseaseArgs
    {
        public SendEventHandler? OnSend;
        public Action? OnClose;
        public List<string> YCodes { set; get; }
    }
}
