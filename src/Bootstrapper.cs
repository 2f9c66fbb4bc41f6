using ConvenientLib.DI;
using galtaVia.Deps;
using Microsoft.Extensions.DependencyInjection;
using System;

namespace galtaVia
{
    /// <summary>
    /// The module's start: one container, built on first use, for everything the module resolves.
    /// </summary>
    public static class Bootstrapper
    {
        static readonly Lazy<ServiceProvider> _provider = new Lazy<ServiceProvider>(() =>
        {
            var services = new ServiceCollection();
            services.AddAIServices();
            services.AddTransient<IPresenterFactory, PresenterFactory>();
            return services.BuildServiceProvider();
        });

        public static T GetRequiredService<T>()
        {
            return _provider.Value.GetRequiredService<T>();
        }
    }
}
