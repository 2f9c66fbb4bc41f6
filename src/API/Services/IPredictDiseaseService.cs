/*
 * Contract for the remote calls: two disease predictions from disease codes and an upsert of like
 * counts, all asynchronous.
 */
using galtaVia.API.Dtos;
using System.Threading.Tasks;

namespace galtaVia.API.Services
{
    public interface IPredictDiseaseService
    {
        Task<PredictDiseaseResponse> FetchPredictDisease(PredictDiseaseDto dto);

        Task<PredictDiseaseCountResponse> FetchPredictDiseaseCount(PredictDiseaseCountDto dto);

        Task<SkLikeCountResponse> UpsertSkLikeCount(UpsertSkLikeCountDto dto);
    }
}
