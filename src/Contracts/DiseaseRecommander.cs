/*
 * Decides whether disease recommendation applies to the current screen and, if so, opens the
 * prediction popup through a lazily resolved form handler, mapping its outcome or failure to a
 * RecommandResult. Each Recommand call cancels the previous call's token source and owns a new
 * one. The field _cts points only at the newest source, and both the popup's close callback and
 * the call's cleanup release it. Dispose cancels any pending call and disposes the handler only if
 * it was created.
 */
using galtaVia.Features.PredictDisease;
using galtaVia.UIHandler;
using pelnodexModCommon;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace galtaVia.Contracts
{
    /// <summary>
    /// 병명추천 결과
    /// </summary>
    public enum RecommandResult
    {
        /// <summary>
        /// Returned when Use is false, before any popup is shown.
        /// </summary>
        NotUse,
        /// <summary>
        /// The popup returned a result count of zero.
        /// </summary>
        NoResult,
        Success,
        Cancel,
        /// <summary>
        /// Any other exception, including HTTP errors that are not a secure-channel failure.
        /// </summary>
        Fail,
        /// <summary>
        /// An HttpRequestException whose inner WebException has status SecureChannelFailure.
        /// </summary>
        TLSFail
    }

    public class DiseaseRecommander : IDisposable
    {
        /// <summary>
        /// Read on every Use check, so the answer follows the current program name.
        /// </summary>
        private readonly Func<string> _pgNameFunc;

        /// <summary>
        /// When it returns true, Use is false whatever the program name.
        /// </summary>
        private readonly Func<bool> _hanbangFunc;

        /// <summary>
        /// Token source of the newest Recommand call; null when no call is pending.
        /// </summary>
        private CancellationTokenSource _cts;

        /// <summary>
        /// Resolved from the container only on first Value access and then reused; HideForm and
        /// Dispose check IsValueCreated so they never force that resolution.
        /// </summary>
        private Lazy<IFormHandler> _aiFormHandlerLazy = new Lazy<IFormHandler>(() => Bootstrapper.GetRequiredService<IFormHandler>());

        public DiseaseRecommander(Func<string> pgNameFunc, Func<bool> hanbangFunc)
        {
            _pgNameFunc = pgNameFunc ?? throw new ArgumentNullException(nameof(pgNameFunc));
            _hanbangFunc = hanbangFunc ?? throw new ArgumentNullException(nameof(hanbangFunc));
        }

        /// <summary>
        /// 병명추천 사용여부
        /// </summary>
        public bool Use
        {
            get
            {
                //사용하지 않으면
                if (modCommon.BaseListR.Ai.사용안함)
                {
                    return false;
                }

                //지금 한방이라면
                if (_hanbangFunc != null && _hanbangFunc() == true)
                {
                    return false;
                }

                //접수 혹은 진료, 수납, 처방에서만 한다
                var strPgName = _pgNameFunc?.Invoke();
                // Example: "진료실" gives true; any other name, or null from the delegate, gives
                // false.
                if (strPgName == "수납등록" || strPgName == "진료실" || strPgName == "처방등록")
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// 병명추천
        /// </summary>
        public async Task<RecommandResult> Recommand(List<string> yCodes, SendEventHandler OnSend)
        {
            if (Use == false)
            {
                return RecommandResult.NotUse;
            }

            // Signals the earlier call's token, so a popup still awaiting from that call can end
            // with Cancel.
            _cts?.Cancel();
            // The local copy lets this call's callbacks and cleanup reach their own source even
            // after a newer call replaces the field.
            var cts = _cts = new CancellationTokenSource();

            var pdArgs = new PredictDiseaseArgs
            {
                YCodes = yCodes,
                OnClose = () =>
                {
                    // OnClose may fire before the finally block runs. Both dispose this call's own
                    // source, and clear the field only while it still holds that source, so a newer
                    // call's source stays cancellable.
                    cts.Dispose();
                    if (_cts == cts)
                    {
                        _cts = null;
                    }
                },
                OnSend = OnSend,
            };

            try
            {
                var result = await _aiFormHandlerLazy.Value.PopupPredictDisease(pdArgs, _cts.Token);

                // Example: 0 gives NoResult, while 3, or any other non-zero value, gives Success.
                if (result == 0)
                {
                    return RecommandResult.NoResult;
                }

                return RecommandResult.Success;
            }
            catch (OperationCanceledException)
            {
                return RecommandResult.Cancel;
            }
            catch (Exception ex)
            {
                // Logging is not awaited, so the result returns at once and the logging task is
                // discarded.
                _ = modCommon.Ref.TalveFen.LoggingErrorAsync(ex);

                if (ex is HttpRequestException connEx)
                {
                    if (connEx.InnerException is WebException webEx)
                    {
                        if (webEx.Status == WebExceptionStatus.SecureChannelFailure)
                        {
                            return RecommandResult.TLSFail;
                        }
                    }
                }

                return RecommandResult.Fail;
            }
            finally
            {
                cts.Dispose();
                if (_cts == cts)
                {
                    _cts = null;
                }
            }
        }

        public void Dispose()
        {
            _cts?.Cancel();
            _cts?.Dispose();
            _cts = null;

            // Only a handler that was actually created is disposed; the Lazy is then dropped as
            // well.
            if (_aiFormHandlerLazy?.IsValueCreated == true)
            {
                _aiFormHandlerLazy.Value?.Dispose();
            }
            _aiFormHandlerLazy = null;
        }
        
        public void HideForm()
        {
            if (_aiFormHandlerLazy?.IsValueCreated == true)
            {
                _aiFormHandlerLazy.Value.HideForm();
            }
        }
    }
}
