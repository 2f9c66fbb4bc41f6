/*
 * Registers the AI feature's repositories, the prediction API and prediction services, the form
 * handler and the presenter with the container, all as transient, so each resolution creates a new
 * instance. Call it while building the service collection, before anything resolves these types.
 */
using galtaVia.API.Services;
using galtaVia.Features.PredictDisease;
using galtaVia.Repositories;
using galtaVia.Services;
using galtaVia.UIHandler;
using Microsoft.Extensions.DependencyInjection;

namespace galtaVia.Deps
{
    public static class DepsExtensions
    {
        public static void AddAIServices(this IServiceCollection services)
        {
            services.AddTransient<ISkNamesRepository, SkNamesRepository>();
            services.AddTransient<ISugaRepository, SugaRepository>();
            services.AddTransient<IYakgaRepository, YakgaRepository>();
            services.AddTransient<IJkRepository, JkRepository>();

            services.AddTransient<IPredictDiseaseService, PredictDiseaseService>();
            services.AddTransient<IFormHandler, FormHandler>();
            services.AddTransient<PredictDiseasePresenter>();
            services.AddTransient<IPredictService, PredictService>();
        }
    }
}
