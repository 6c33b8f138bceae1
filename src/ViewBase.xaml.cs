/*
 * Base class for wizard pages. It stores the host's navigation callbacks and runs them from Next,
 * Back and Cancel when they are set. A button counts as available only when its callback is
 * non-null, and setWizard reports those states to the host at once.
 */
using System.Windows;
using System.Windows.Controls;

namespace Ixsato
{
    public class ViewBase : Canvas
    {
        public delegate void onNextClick();
        public delegate void onBackClick();
        public delegate void onCancelClick();
        /// <summary>
        /// Lets a page ask its host to enable or disable the three buttons.
        /// </summary>
        public delegate void enabledButtons(bool next, bool back, bool cancel);

        private ViewBase.onNextClick _onNext;
        private ViewBase.onBackClick _onBack;
        private ViewBase.onCancelClick _onCancel;
        private ViewBase.enabledButtons _enabledButtons;



        public virtual void Init()
        {
        }


        public void setWizard(onNextClick onNext, onBackClick onBack, onCancelClick onCancel, enabledButtons enabledButtons)
        {
            _onNext = onNext;
            _onBack = onBack;
            _onCancel = onCancel;
            _enabledButtons = enabledButtons;
            _enabledButtons?.Invoke(NextAvailable, BackAvailable, CancelAvailable);
        }
        public void SetButtonsEnable(bool next, bool back, bool cancel)
        {
            _enabledButtons?.Invoke(next, back, cancel);
        }


        /// <summary>
        /// A null callback passed to setWizard makes the matching button report as unavailable.
        /// </summary>
        public bool NextAvailable { get { return _onNext != null; } }
        public bool BackAvailable { get { return _onBack != null; } }
        public bool CancelAvailable { get { return _onCancel != null; } }
        /// <summary>
        /// Virtual so a subclass can add its own logic. An override that skips the base call never
        /// reaches the host's callback.
        /// </summary>
        public virtual void Next()
        {                
            _onNext?.Invoke();
        }
        public virtual void Back()
        {
            _onBack?.Invoke();
        }
        public virtual void Cancel()
        {
            _onCancel?.Invoke();
        }
    }
}
