// Stand-in for the view/presenter plumbing of ConvenientLib, a library that can't be had here.
using System;

namespace ConvenientLib.DI
{
    public interface IViewBase
    {
    }

    public abstract class PresenterBase<TView, TArgs> where TView : IViewBase
    {
        public TView View { get; set; }

        public abstract void Initialize(TArgs args);
    }

    public interface IPresenterFactory
    {
        (TView view, TPresenter presenter) Create<TIView, TView, TPresenter, TArgs>(TArgs args)
            where TIView : IViewBase
            where TView : TIView, new()
            where TPresenter : PresenterBase<TIView, TArgs>;
    }

    /// <summary>
    /// Creates the view, resolves the presenter from the container, joins them and initializes the presenter.
    /// </summary>
    public class PresenterFactory : IPresenterFactory
    {
        readonly IServiceProvider _services;

        public PresenterFactory(IServiceProvider services)
        {
            _services = services;
        }

        public (TView view, TPresenter presenter) Create<TIView, TView, TPresenter, TArgs>(TArgs args)
            where TIView : IViewBase
            where TView : TIView, new()
            where TPresenter : PresenterBase<TIView, TArgs>
        {
            var view = new TView();
            var presenter = (TPresenter)_services.GetService(typeof(TPresenter));
            presenter.View = view;
            presenter.Initialize(args);
            return (view, presenter);
        }
    }
}
