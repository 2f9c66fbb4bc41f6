/*
 * Prediction popup view contract: results arrive through cancellable SetPredictDatas, and OnSend
 * or OnHide report up/down items grouped by string key.
 */
using ConvenientLib.DI;
using galtaVia.Features.Controls;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace galtaVia.Features.PredictDisease
{
    public interface IPredictDiseaseView : IViewBase
    {
        event Action<Dictionary<string, List<UpDownData>>> OnSend;

        event Action<bool, Dictionary<string, List<UpDownData>>> OnHide;

        Task SetPredictDatas(List<SkDataResult> skResults, CancellationToken token);

        bool IsSingle { get; set; }
    }
}
