/*
 * Prediction lookups by code: single-code queries return SkData or SkCountData sequences, and the
 * multi-code overload returns SkDataResult lists.
 */
using galtaVia.Features.PredictDisease;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace galtaVia.Services
{
    public interface IPredictService
    {
        Task<IEnumerable<SkData>> GetPredictDiseases(string yCode);

        Task<IEnumerable<SkCountData>> GetPredictDiseaseCounts(string yCode);

        Task<List<SkDataResult>> GetPredictDiseases(IEnumerable<string> yCodes);
    }
}
