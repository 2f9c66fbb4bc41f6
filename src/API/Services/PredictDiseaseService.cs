/*
 * Sends the three prediction requests as JSON POSTs through RestAPI. The two disease predictions
 * go to the AI base URL and hand back whatever the call returns, errors included. The like-count
 * upsert goes to the log base URL with an extra header and turns every failure into null.
 */
using ConvenientLib.APIs;
using galtaVia.API.Dtos;
using galtaVia.Properties;
using galtaVia.Shared.Utils;
using pelnodexModCommon;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using talveFen.Constants;

namespace galtaVia.API.Services
{
    public class PredictDiseaseService : IPredictDiseaseService
    {
        public async Task<PredictDiseaseResponse> FetchPredictDisease(PredictDiseaseDto dto)
        {
            return await RestAPI.PostAsync<PredictDiseaseResponse>($"{Paths.AiBaseUrl}/predict/disease", dto);
        }

        public async Task<PredictDiseaseCountResponse> FetchPredictDiseaseCount(PredictDiseaseCountDto dto)
        {
            return await RestAPI.PostAsync<PredictDiseaseCountResponse>($"{Paths.AiBaseUrl}/predict/disease-count", dto);
        }

        public async Task<SkLikeCountResponse> UpsertSkLikeCount(UpsertSkLikeCountDto dto)
        {
            // While ClickUtil.IsClick is set no request is sent and the caller gets null.
            if (ClickUtil.IsClick)
            {
                return null;
            }

            try
            {
                // The header value is the resource text as UTF-8 bytes, Base64-encoded, rebuilt on
                // every call.
                var xClickBase64 = System.Convert.ToBase64String(Encoding.UTF8.GetBytes(Resources.XClickHeader));

                var headers = new Dictionary<string, string> { { "X-Click-Header", xClickBase64 } };

                return await RestAPI.PostAsync<SkLikeCountResponse>(
                    $"{Paths.LogBaseUrl}/collect-db/v1/sk-like-count", dto, headers);
            }
            catch (System.Exception ex)
            {
                // Errors are logged and returned as null, so callers never see an exception from
                // this method.
                await modCommon.Ref.TalveFen.LoggingErrorAsync(ex);
                return null;
            }
        }
    }
}
