/*
 * Combines remote disease predictions with local name lookups. Each single-code method awaits the
 * service call and then maps the results lazily, so the name query for each disease runs when the
 * sequence is enumerated, not when the task completes. The multi-code method fans out the
 * single-code fetch, pairs each code with its own name, and trims each code's list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using galtaVia.API.Dtos;
using galtaVia.API.Services;
using galtaVia.Features.PredictDisease;
using galtaVia.Repositories;

namespace galtaVia.Services
{
    public class PredictService : IPredictService
    {
        readonly IPredictDiseaseService _predictDiseaseService;
        readonly ISkNamesRepository _skNamesRepository;
        readonly IYakgaRepository _yakgaRepository;

        public PredictService(IPredictDiseaseService predictDiseaseService, ISkNamesRepository skNamesRepository, IYakgaRepository yakgaRepository)
        {
            _predictDiseaseService = predictDiseaseService;
            _skNamesRepository = skNamesRepository;
            _yakgaRepository = yakgaRepository;
        }

        public async Task<IEnumerable<SkData>> GetPredictDiseases(string yCode)
        {
            var res = await _predictDiseaseService.FetchPredictDisease(new PredictDiseaseDto { Ycodes = new List<string> { yCode, } });

            // Probability is rounded to two decimals before it is scaled, so 0.4567 becomes 0.46
            // and then 46.
            return res.Result.Select(x => new SkData
            {
                Disease = x.Disease,
                DiseaseName = _skNamesRepository.GetSkMyung(x.Disease),
                Probability = Math.Round(x.Probability, 2) * 100,
            });
        }

        public async Task<IEnumerable<SkCountData>> GetPredictDiseaseCounts(string yCode)
        {
            // Counts pass through unchanged, and only the disease name is added from the local
            // lookup.
            var res = await _predictDiseaseService.FetchPredictDiseaseCount(new PredictDiseaseCountDto { Ycode = yCode });

            return res.Result.Select(x => new SkCountData
            {
                Disease = x.Disease,
                DiseaseName = _skNamesRepository.GetSkMyung(x.Disease),
                Count = x.Count,
            });
        }

        public async Task<List<SkDataResult>> GetPredictDiseases(IEnumerable<string> yCodes)
        {
            // Calls run in parallel, but Task.WhenAll keeps results in input order, so
            // predictions[i] matches the i-th code.
            var predictions = await Task.WhenAll(yCodes.Select(y=>GetPredictDiseases(y)));

            var predicted = new List<SkDataResult>();

            for (int i = 0; i < yCodes.Count(); i++)
            {
                var y = yCodes.ElementAt(i);

                predicted.Add(new SkDataResult
                {
                    YCode = y,
                    YName = _yakgaRepository.GetYakgaMyung(y),
                    SkDatas = predictions[i].Take(yCodes.Count()==1?10:5)
                });
            }

            return predicted;
        }
    }
}
