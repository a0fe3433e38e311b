/*
 * Keeps an acknowledgement state for each alarm next to the raw alarm bits the driver reports. The
 * state array is sized once, at construction, from the driver's alarm flag array. After that,
 * every driver status refresh runs ManageAlarmStatus, which moves each entry between Off, On,
 * OnRecognized and ResettedNotRecognized depending on whether its bit is set. RecognizeAlarms is
 * the operator's acknowledgement step, and RestoreAlarms asks the driver to reset the alarms. Each
 * of the two raises its own event so that an owner such as the manager can pass it on.
 */
using System;
using HERO_CTXTranslations;
using HERO_Utilities;
using HERO_Translater;
using System.Media;

namespace HERO_CTX
{
    public class CTXAlarms
    {
        #region Members

        private CTXDrv _Drv;
        /// <summary>
        /// Holds one entry per driver alarm bit, at the same positions as _Drv.Status.AlarmFlag.
        /// The AlarmStatus property returns this array itself, so readers see later state changes
        /// without asking again.
        /// </summary>
        private E_CTXAlarmStatus[] _AlarmStatus;

        #endregion 

        #region Events

        public event EventHandler AlarmsRestoreSent;
        public event EventHandler AlarmsRecognized;

        #endregion

        #region Constructor

        public CTXAlarms(CTXDrv pDrv)
        {
            _Drv = pDrv;
            OnInitialize();
        }
        #endregion

        #region Public methods
        protected virtual void OnInitialize()
        {
            // The length is taken only here. ManageAlarmStatus later reads AlarmFlag at the same
            // positions, so it relies on the driver's flag array keeping this length.
            _AlarmStatus = new E_CTXAlarmStatus[_Drv.Status.AlarmFlag.Length];
            for (int ii = 0; ii < _AlarmStatus.Length; ii++)
            {
                // Every alarm starts as Off, so a bit that is already set at the first refresh
                // becomes On like any new alarm.
                _AlarmStatus[ii] = E_CTXAlarmStatus.Off;
            }

            // From this point on, every driver status refresh updates the states without any call
            // from outside.
            _Drv.StatusRefreshed += new CTXStatusRefreshedEventHendler(_Drv_StatusRefreshed);
        }
        public E_CTXAlarmStatus[] AlarmStatus
        {
            get
            {
                return _AlarmStatus;
            }
        }
        /// <summary>
        /// Acknowledges every alarm. It returns true only when no alarm is still active (On or
        /// OnRecognized) after the pass. An exception also gives false.
        /// </summary>
        public Boolean RecognizeAlarms()
        {
            Boolean xResult = false;
            try
            {
                // The result starts as true and is cleared by any alarm whose state is still
                // active. Example: states [On, ResettedNotRecognized, Off] become [OnRecognized,
                // Off, Off], and the result is false because the first alarm is still active.
                xResult = true;
                for (int ii = 0; ii < _AlarmStatus.Length; ii++)
                {
                    switch (_AlarmStatus[ii])
                    {                             
                        case E_CTXAlarmStatus.On:
                            _AlarmStatus[ii] = E_CTXAlarmStatus.OnRecognized;
                            xResult = false;
                            break;                            
                        case E_CTXAlarmStatus.OnRecognized:
                            xResult = false;
                            break;                            
                        // An alarm whose bit cleared before it was acknowledged needs only this
                        // acknowledgement to go back to Off.
                        case E_CTXAlarmStatus.ResettedNotRecognized:
                            _AlarmStatus[ii] = E_CTXAlarmStatus.Off;                            
                            break;
                        case E_CTXAlarmStatus.Off:
                            break;
                    }
                }
                OnAlarmsRecognized();
            }
            catch
            {
                xResult = false;
            }
            return xResult;
        }
        /// <summary>
        /// Sends the reset request to the driver and returns the driver's answer. An exception
        /// gives false and skips both the state update and the event.
        /// </summary>
        public Boolean RestoreAlarms()
        {
            Boolean xResult = false;
            try
            {
                xResult = _Drv.RestoreAlarms();
                // Runs the state rules on the driver's current status right after the request,
                // instead of waiting for the next refresh.
                ManageAlarmStatus();
                OnAlarmsRestoreSent();
            }
            catch
            {
                xResult = false;
            }

            return xResult;
        }
        /// <summary>
        /// Uses the numeric value of the flag as the array position, so each E_CTXAlarmFlags value
        /// must equal its bit's index. A value outside the array throws to the caller.
        /// </summary>
        public E_CTXAlarmStatus GetAlarmStatus(E_CTXAlarmFlags pFlag)
        {
            try
            {
                return _AlarmStatus[(int)pFlag];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// With the bit set, Off or ResettedNotRecognized becomes On, while On and OnRecognized
        /// stay as they are. With the bit cleared, On becomes ResettedNotRecognized and
        /// OnRecognized becomes Off. Example: the bit rises (Off to On), the operator acknowledges
        /// (OnRecognized), and the bit clears on the next refresh (Off).
        /// </summary>
        private void ManageAlarmStatus()
        {
            try
            {
                for (int ii = 0; ii < _AlarmStatus.Length; ii++)
                {
                    if (_Drv.Status.AlarmFlag[ii])
                    {
                        switch (_AlarmStatus[ii])
                        {
                            case E_CTXAlarmStatus.OnRecognized:
                                continue;                              
                            case E_CTXAlarmStatus.On:                              
                                continue;                                                         
                            case E_CTXAlarmStatus.Off:
                            case E_CTXAlarmStatus.ResettedNotRecognized:
                                _AlarmStatus[ii] = E_CTXAlarmStatus.On;                                
                                continue;                               
                        }
                    }
                    else
                    {
                        switch (_AlarmStatus[ii])
                        {
                            case E_CTXAlarmStatus.Off:
                                continue;
                            case E_CTXAlarmStatus.ResettedNotRecognized:
                                continue;
                            case E_CTXAlarmStatus.On:
                                _AlarmStatus[ii] = E_CTXAlarmStatus.ResettedNotRecognized;
                                continue;
                            case E_CTXAlarmStatus.OnRecognized:
                                _AlarmStatus[ii] = E_CTXAlarmStatus.Off;
                                continue;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Callback

        /// <summary>
        /// Exceptions are swallowed here so that a failed state update does not propagate into the
        /// driver's refresh.
        /// </summary>
        private void _Drv_StatusRefreshed(object sender, CTXStatusRefreshedEventArgs e)
        {
            try
            {
                ManageAlarmStatus();
            }
            catch { }
        }

        #endregion

        #region OnEventHandler

        protected void OnAlarmsRecognized()
        {
            try
            {
                if (AlarmsRecognized != null)
                    AlarmsRecognized(this, EventArgs.Empty);
            }
            catch { }
        }

        protected void OnAlarmsRestoreSent()
        {
            try
            {
                if (AlarmsRestoreSent != null)
                    AlarmsRestoreSent(this, EventArgs.Empty);
            }
            catch { }
        }
        #endregion
    }
}
