/*
 * Ties the driver, the job queue, the agitation program list and the alarm tracker into one object
 * for a form. It builds these parts, subscribes to their events and re-raises each one through its
 * own events. Control is driven by driver and queue events: a status refresh or an added job
 * checks whether the machine can take a new formula and, if it can, sends the head job's program.
 * A terminated agitation or a modified head job can dequeue that job, and every removal marks a
 * wash as needed. The shared _WashRequired flag is combined with the machine's ShaftDirty bit to
 * decide whether a wash blocks the next job.
 */
using System;
using System.Collections.Generic;
using HERO_VirtualDrv;

namespace HERO_CTX
{
    /// <summary>
    /// Class that manage the CTX object and exports 
    /// property and events useful on the windows form
    /// where we are using the CTX
    /// </summary>
    public class CTXManager
    {
        #region Members

        private CTXDrv _Drv;
        private CTXQueue _Queue;
        private CTXAlarms _Alarms;
        private CTXAgitationProgramList _ProgramList;
        /// <summary>
        /// Set after every job removal, and from ShaftDirty on connect. Cleared when the driver
        /// reports WashTerminated, or when IgnoreWashRequired sends a job anyway.
        /// </summary>
        private bool _WashRequired = false;
        private object _LockObj = new object();

        #endregion

        #region Public methods

        /// <summary>
        /// Default class blank constructor
        /// </summary>
        public CTXManager()
        {
            // Every part is built in the constructor, so the driver, queue, program list and
            // alarms exist before any property is read.
            OnInitialize();
        }
       
        /// <summary>
        /// Method to initialize the class
        /// </summary>
        protected void OnInitialize()
        {
            try
            {
                // The driver is created first because CTXAlarms sizes its state array from the
                // driver's alarm flags. The queue is given this manager.
                _Drv = new CTXDrv();                
                _ProgramList = new CTXAgitationProgramList(true);
                _Queue = new CTXQueue(this);
                // CTXAlarms subscribes to the driver's StatusRefreshed inside its constructor, so
                // its handler is registered before this manager's own subscription below.
                _Alarms = new CTXAlarms(_Drv);
                _Drv.AlarmsChanged +=
                    new CTXAlarmsChangedEventHendler(_Drv_AlarmsChanged);
                _Drv.ModeChanged +=
                    new CTXModeChangedEventHendler(_Drv_ModeChanged);
                _Drv.NewOperation +=
                    new CTXNewOperationEventHandler(_Drv_NewOperation);
                _Drv.StatusRefreshed +=
                    new CTXStatusRefreshedEventHendler(_Drv_StatusRefreshed);
                _Drv.CommunicationError +=
                    new EventHandler(_Drv_CommunicationError);
                _Drv.CommunicationRestored +=
                    new EventHandler(CTXManager_CommunicationRestored);
                _Drv.SlaveConnectionChanged +=
                    new SlaveConnectionChangedEventHandler(_Drv_SlaveConnectionChanged);
                // The queue handlers do more than re-raise: Added may send a job, Modified resyncs
                // the can count or dequeues, and Removed sets up the wash.
                _Queue.ElementAdded +=
                    new CTXQueueElementGenericChangedEventHendler(_Queue_ElementAdded);
                _Queue.ElementModified +=
                    new CTXQueueElementGenericChangedEventHendler(_Queue_ElementModified);
                _Queue.ElementRemoved +=
                    new CTXQueueElementGenericChangedEventHendler(_Queue_ElementRemoved);
                _Queue.ElementAdding +=
                    new CTXQueueElementAddingEventHendler(_Queue_ElementAdding);
                _Queue.ElementExcluded +=
                    new CTXQueueElementExcludedEventHendler(_Queue_ElementExcluded);
                _Alarms.AlarmsRecognized += 
                    new EventHandler(_Alarms_AlarmsRecognized);
                _Alarms.AlarmsRestoreSent +=
                    new EventHandler(_Alarms_AlarmsRestoreSent);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Method to get/set the connection object
        /// </summary>
        public CTXDrv CTXDriver
        {
            get
            {
                return _Drv;
            }
            set
            {
                _Drv = value;
            }
        }
        /// <summary>
        /// Method to get/set the queue of the CTX
        /// </summary>
        public CTXQueue Queue
        {
            get
            {
                return _Queue;
            }
            set
            {
                _Queue = value;
            }
        }
        public CTXAgitationProgramList ProgramList
        {
            get
            {
                return _ProgramList;
            }

            set
            {
                _ProgramList = value;
            }
        }
        /// <summary>
        /// Callers below always check this for null before using it.
        /// </summary>
        public CTXQueueElement CurrentQueueElement
        {
            get
            {
                return _Queue.CurrentQueueElement;
            }
        }

        public bool WashRequired
        {
            get
            {
                try
                {
                    // When the driver is not refreshing on its own, the status is read now so that
                    // ShaftDirty is current.
                    if (!_Drv.AutoRefreshEnabled)
                        _Drv.RefreshStatus();

                    // Both must hold: the manager's flag and the machine's ShaftDirty bit. A dirty
                    // shaft reads false once the flag was cleared by a finished wash or by
                    // IgnoreWashRequired.
                    return _WashRequired 
                        && _Drv.Status.GetStatusFlag(E_CTXStatusWordFlags.ShaftDirty);
                }
                catch (Exception xException)
                {
                    throw xException;
                }
            }
        }
        /// <summary>
        /// Method to get/set the alarm properties of the CTX
        /// </summary>
        public CTXAlarms Alarms
        {
            get
            {
                return _Alarms;
            }

            set
            {
                _Alarms = value;
            }
        }
       
        #region CTX driver functions        
        /// <summary>
        /// Sends the head job's agitation program together with its can count, and returns true
        /// only when the driver answers Ok. Nothing is sent, and false is returned, when the
        /// machine is disconnected, when there is no head job, when no program was detected for it,
        /// or when its program index is outside the list. Example: with 3 programs, index 3 sends
        /// nothing.
        /// </summary>
        public bool SendCurrentQueueElementToCTX()
        {
            bool xResult = false;

            try
            {
                if (_Drv.Mode != E_CTXMode.Disconnected
                    && _Queue.CurrentQueueElement != null
                    && _Queue.CurrentQueueElement.AgitationProgramDetected)
                {
                    int xAgitationProgramIndex
                        = _Queue.CurrentQueueElement.AgitationProgramIndex;

                    if (xAgitationProgramIndex >= 0
                        && xAgitationProgramIndex < _ProgramList.Count)
                    {
                        HERO_VirtualDrv.OmronCmdResult xOmronResult;
                        // The program's formula is cloned so that overwriting the can count does
                        // not change the shared entry in _ProgramList.
                        CTXWriteCurrentFormulaArgs xCurrentFormula
                            = (CTXWriteCurrentFormulaArgs)_ProgramList[xAgitationProgramIndex]
                                .PLCFormula.Clone();

                        xCurrentFormula.Can.CansToMix 
                            = _Queue.CurrentQueueElement.CansToMix;

                        xOmronResult = _Drv.WriteCurrentFormula(xCurrentFormula);
                        xResult = xOmronResult.eResult == HERO_VirtualDrv.E_MessageResult.OK; 
                        // Recorded for both outcomes, so a failed send leaves the job unsent. The
                        // next refresh or addition then retries it through
                        // IsReadyForNewCurrentFormula.
                        _Queue.CurrentQueueElement.ProgramSentToCTX = xResult;
                        if (xResult)
                        {                            
                            // Index 0 is passed for the current element, matching the head check
                            // in _Queue_ElementModified.
                            OnQueueElementSentToCTX(new CTXQueueElementGenericChangedEventArgs
                                (E_CTXQueueElementChangedTypes.Generic, _Queue.CurrentQueueElement, 0));
                        }
                    }
                }
            }
            catch
            {
                xResult = false;
            }

            return xResult;
        }
        public bool IsCurrentQueueWaitingForWash()
        {
            bool xResult = false;
            try
            {
                // Every condition must hold: a wash is required, and the head job is unsent and
                // still has cans to mix. In addition, no wash is running, the machine is not ready
                // for a new formula, and its own can count is zero.
                if (WashRequired
                    && _Queue.CurrentQueueElement != null
                    && !_Queue.CurrentQueueElement.ProgramSentToCTX
                    && _Queue.CurrentQueueElement.CansToMix > 0
                    && !_Drv.Status.GetStatusFlag(E_CTXStatusWordFlags.WashInProgress)
                    && !_Drv.IsReadyForNewCurrentFormula()
                    && _Drv.CurrentCansToMix == 0)
                {
                    xResult = true;
                }

                return xResult;
            }
            catch (Exception xException)
            {
                throw xException;
            }
        }
        /// <summary>
        /// Sends the waiting job without washing and then clears the wash flag, whatever the send
        /// returned. Nothing happens when no job is waiting.
        /// </summary>
        public void IgnoreWashRequired()
        {
            try
            {
                if (IsCurrentQueueWaitingForWash())
                {
                    SendCurrentQueueElementToCTX();
                    _WashRequired = false;                   
                }
            }
            catch (Exception xException)
            {
                throw xException;
            }
        }

        /// <summary>
        /// Writes the can count straight through the board command driver, without going through
        /// the queue. _Queue_ElementModified uses it to keep the machine in step with the head job.
        /// </summary>
        public void SetCurrentCansToMixAt(int pValue)
        {
            try
            {
                HERO_CTX.CTXWriteCurrentCansToMixArgs arguments
                    = new CTXWriteCurrentCansToMixArgs();

                arguments.CansToMix = pValue;
                _Drv.BoardCmdDrv.WriteCurrentCansToMix(arguments);
            }
            catch (Exception xException)
            {
                throw xException;
            }
        }

        public void ResetCurrentCansToMix()
        {
            try
            {
                SetCurrentCansToMixAt(0);
            }
            catch (Exception xException)
            {
                throw xException;
            }
        }

        /// <summary>
        /// Function to Starts the CTX communication with auto-detect feature
        /// </summary>
        public virtual bool OpenConnectionWithAutodetect(bool pDemoMode)
        {
            bool xResult = false;
            try
            {
                // The status is read right after opening, so _WashRequired starts from the
                // machine's ShaftDirty bit rather than from false. A failure anywhere in this
                // block gives false.
                xResult = _Drv.OpenConnectionWithAutodetect(pDemoMode);
                _Drv.RefreshStatus();
                _WashRequired = _Drv.Status.GetStatusFlag(E_CTXStatusWordFlags.ShaftDirty);
            }
            catch
            {
                xResult = false;
            }

            // Auto-refresh and queue sync start only after a successful open. Failures while
            // starting them are ignored, and the method still returns true.
            if (xResult)
            {
                try
                {
                    _Drv.StartAutoRefresh();
                    _Queue.AutoSyncWithTintWiseEnable = true;
                }
                catch { }
            }

            return xResult;
        }
        public virtual bool OpenConnectionWithSettings()
        {
            bool xResult = false;
            try
            {
                // Follows the same sequence as OpenConnectionWithAutodetect, but uses the stored
                // connection settings instead of detection.
                xResult = _Drv.OpenConnectionWithSettings();
                _Drv.RefreshStatus();
                _WashRequired = _Drv.Status.GetStatusFlag(E_CTXStatusWordFlags.ShaftDirty);
            }
            catch
            {
                xResult = false;
            }
            if (xResult)
            {
                try
                {
                    _Drv.StartAutoRefresh();
                    _Queue.AutoSyncWithTintWiseEnable = true;
                }
                catch { }
            }
            return xResult;
        }
        public virtual void CloseConnection()
        {
            try
            {
                // Auto-refresh is stopped first, and a failure there is ignored so that closing
                // the connection is still attempted.
                try
                {
                    _Drv.StopAutoRefresh();
                }
                catch { }
                _Drv.CloseConnection();
                _Queue.AutoSyncWithTintWiseEnable = false;
            }
            catch { }
        }

        #endregion

        #endregion

        #region Public Events

        public event SlaveConnectionChangedEventHandler SlaveConnectionChanged;

        public event CTXAlarmsChangedEventHendler AlarmsChanged;

        public event CTXModeChangedEventHendler ModeChanged;

        public event CTXNewOperationEventHandler NewOperation;

        public event CTXStatusRefreshedEventHendler StatusRefreshed;

        public event CTXQueueElementGenericChangedEventHendler QueueElementAdded;

        public event CTXQueueElementGenericChangedEventHendler QueueElementRemoved;

        public event CTXQueueElementGenericChangedEventHendler QueueElementModified;

        public event CTXQueueElementAddingEventHendler QueueElementAdding;

        public event CTXQueueElementExcludedEventHendler QueueElementExcluded;

        /// <summary>
        /// Raised only by SendCurrentQueueElementToCTX, after the driver answers Ok.
        /// </summary>
        public event CTXQueueElementGenericChangedEventHendler QueueElementSentToCTX;

        public event EventHandler AlarmsRestoreSent;

        public event EventHandler AlarmsRecognized;

        public event EventHandler CommunicationError;

        public event EventHandler CommunicationRestored;

        #endregion
        
        #region Event handlers

        protected virtual void OnSlaveConnectionChanged(SlaveConnectionChangedEventArgs e)
        {
            if (SlaveConnectionChanged != null)
                SlaveConnectionChanged(this, e);
        }

        protected virtual void OnAlarmsChanged(CTXAlarmsChangedEventArgs e)
        {
            if (AlarmsChanged != null)
                AlarmsChanged(this, e);
        }

        protected virtual void OnModeChanged(CTXModeChangedEventArgs e)
        {
            if (ModeChanged != null)
                ModeChanged(this, e);
        }

        protected virtual void OnNewOperation(CTXNewOperationEventArgs e)
        {
            if (NewOperation != null)
                NewOperation(this, e);
        }

        protected virtual void OnStatusRefreshed(CTXStatusRefreshedEventArgs e)
        {
            if (StatusRefreshed != null)
                StatusRefreshed(this, e);
        }

        protected virtual void OnQueueElementAdded(CTXQueueElementGenericChangedEventArgs e)
        {
            if (QueueElementAdded != null)
                QueueElementAdded(this, e);
        }

        protected virtual void OnQueueElementRemoved(CTXQueueElementGenericChangedEventArgs e)
        {
            if (QueueElementRemoved != null)
                QueueElementRemoved(this, e);
        }

        /// <summary>
        /// Method to generate the event OnQueueElementModified event
        /// </summary>
        protected virtual void OnQueueElementModified(CTXQueueElementGenericChangedEventArgs e)
        {
            if (QueueElementModified != null)
                QueueElementModified(this, e);
        }

        /// <summary>
        /// Method to generate the event OnQueueElementAdding event
        /// </summary>
        protected virtual void OnQueueElementAdding(CTXQueueElementAddingEventArgs e)
        {
            if (QueueElementAdding != null)
                QueueElementAdding(this, e);
        }

        /// <summary>
        /// Method to generate the event for excluding a queue element event
        /// </summary>
        protected virtual void OnQueueElementExcluded(CTXQueueElementExcludedEventArgs e)
        {
            try
            {
                if (QueueElementExcluded != null)
                    QueueElementExcluded(this, e);
            }
            catch (Exception xException)
            {
                throw xException;
            }
        }

        protected virtual void OnQueueElementSentToCTX(CTXQueueElementGenericChangedEventArgs e)
        {
            if (QueueElementSentToCTX != null)
                QueueElementSentToCTX(this, e);
        }

        /// <summary>
        /// Method to generate the event for done recognized alarms
        /// </summary>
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
        protected virtual void OnCommunicationError()
        {
            if (CommunicationError != null)
                CommunicationError(this, EventArgs.Empty);
        }

        protected virtual void OnCommunicationRestored()
        {
            if (CommunicationRestored != null)
                CommunicationRestored(this, EventArgs.Empty);
        }
        #endregion

        #region Private Callers

        void _Drv_StatusRefreshed(object sender, CTXStatusRefreshedEventArgs e)
        {
            //everytime a status is refreshed, this method will
            //verify that the queue can be sent to the CTX
            //(if the program hasn't been sent yet).
            try
            {
                // Subscribers of StatusRefreshed are notified before the send is attempted. An
                // exception from the send is rethrown to the driver's event raiser.
                OnStatusRefreshed(e);
                if (IsReadyForNewCurrentFormula())
                {
                    SendCurrentQueueElementToCTX();
                }
            }
            catch (Exception xException)
            {
                throw xException;
            }
        }

        void _Drv_SlaveConnectionChanged(object sender,
            SlaveConnectionChangedEventArgs e)
        {
            try
            {
                OnSlaveConnectionChanged(e);
            }
            catch (Exception xException)
            {
                throw xException;
            }
        }

        void _Drv_NewOperation(object sender, CTXNewOperationEventArgs e)
        {
            try
            {
                bool xTerminated = false;
                switch (e.Operation)
                {
                    case E_CTXOperation.AgitationTerminated:
                        // The head job takes over the machine's remaining can count. It is
                        // finished when that count is zero and MixedCans has reached
                        // Formula.TotalCans. Example: TotalCans 3, MixedCans 3 and a count of 0
                        // finish the job, while MixedCans 2 keeps it queued.
                        if(_Queue.CurrentQueueElement != null
                            && _Queue.CurrentQueueElement.ProgramSentToCTX)
                        {
                            _Queue.CurrentQueueElement.CansToMix = _Drv.CurrentCansToMix;
                            //check if the work has been terminated
                            if (_Drv.CurrentCansToMix == 0
                                && _Queue.CurrentQueueElement.MixedCans >= _Queue.CurrentQueueElement.Formula.TotalCans
                                )
                                xTerminated = true;
                        }
                        break;
                    case E_CTXOperation.WashTerminated:
                        // A finished wash clears the manager's flag, so WashRequired reads false
                        // even if ShaftDirty is still set.
                        _WashRequired = false;
                        break;
                    case E_CTXOperation.AgitationStarted:
                        break;                        
                }

                OnNewOperation(e);

                // The dequeue happens after NewOperation is raised, so handlers still see the
                // finished job as the current element.
                if (xTerminated)
                {
                    _Queue.Dequeue();
                }
            }
            catch (Exception xException)
            {
                throw xException;
            }
        }

        void _Drv_ModeChanged(object sender, CTXModeChangedEventArgs e)
        {
            try
            {
                OnModeChanged(e);
            }
            catch (Exception xException)
            {
                throw xException;
            }
        }
        void _Drv_AlarmsChanged(object sender, CTXAlarmsChangedEventArgs e)
        {
            try
            {
                OnAlarmsChanged(e);
            }
            catch (Exception xException)
            {
                throw xException;
            }
        }

        void CTXManager_CommunicationRestored(object sender, EventArgs e)
        {
            try
            {
                OnCommunicationRestored();
            }
            catch (Exception xException)
            {
                throw xException;
            }
        }

        void _Drv_CommunicationError(object sender, EventArgs e)
        {
             try
            {
                OnCommunicationError();
            }
            catch (Exception xException)
            {
                throw xException;
            }
        }

        void _Alarms_AlarmsRestoreSent(object sender, EventArgs e)
        {
            OnAlarmsRestoreSent();
        }
       
        void _Alarms_AlarmsRecognized(object sender, EventArgs e)
        {
            OnAlarmsRecognized();
        }
        #endregion

        void _Queue_ElementRemoved(object sender, CTXQueueElementGenericChangedEventArgs e)
        {
            try
            {
                OnQueueElementRemoved(e);

                // Every removal marks a wash as needed. If the removed job allowed skipping the
                // wash and jobs remain, the next job is sent without washing when it is waiting.
                // Otherwise, including an IgnoreWash job that leaves the queue empty, an automatic
                // wash starts when the settings enable it.
                _WashRequired = true;

                if (e.QueueElement.IgnoreWash 
                    && _Queue.Count > 0)
                {
                    IgnoreWashRequired();
                }
                else if (_Drv.Settings.AutomaticWashingEnable)
                {
                    _Drv.StartAutomaticWash();
                }
            }
            catch (Exception xException)
            {
                throw xException;
            }  
        }

        void _Queue_ElementModified(object sender, CTXQueueElementGenericChangedEventArgs e)
        {
            try
            {
                OnQueueElementModified(e);
                // Only the head job that was already sent to the machine is synced. A changed can
                // count is written to the machine, and the job is dequeued when its count is zero
                // and Formula.DispensedCans has reached Formula.TotalCans. Example: a count of 0
                // with 2 of 2 dispensed dequeues the job, while 1 of 2 keeps it.
                if (e.QueueElementIndex == 0 
                    && e.QueueElement.ProgramSentToCTX)
                {
                    if(e.QueueElement.CansToMix != _Drv.CurrentCansToMix)
                        SetCurrentCansToMixAt(e.QueueElement.CansToMix);
                    if (e.QueueElement.CansToMix == 0
                        && e.QueueElement.Formula.DispensedCans >= e.QueueElement.Formula.TotalCans)
                    {
                        _Queue.Dequeue();
                    }
                }
            }
            catch (Exception xException)
            {
                throw xException;
            }  
        }

        void _Queue_ElementAdded(object sender, CTXQueueElementGenericChangedEventArgs e)
        {
            try
            {
                OnQueueElementAdded(e);
                // A new job is sent at once if it is the unsent head and the machine is ready.
                if (IsReadyForNewCurrentFormula())
                {
                    SendCurrentQueueElementToCTX();
                }
            }
            catch (Exception xException)
            {
                throw xException;
            }            
        }

        void _Queue_ElementAdding(object sender, CTXQueueElementAddingEventArgs e)
        {
            try
            {
                OnQueueElementAdding(e);
            }
            catch (Exception xException)
            {
                throw xException;
            }  
        }
        void _Queue_ElementExcluded(object sender, CTXQueueElementExcludedEventArgs e)
        {
            try
            {
                OnQueueElementExcluded(e);
            }
            catch (Exception xException)
            {
                throw xException;
            }  
        }
        /// <summary>
        /// Verify that the current queue element has not been sent yet
        /// and that the CTX is ready for a new current formula
        /// </summary>
        bool IsReadyForNewCurrentFormula()
        {
            try
            {
                bool xResult = false;
                // The driver is asked only when there is an unsent head job, so a job already
                // marked as sent is never sent again through this check.
                if (_Queue.CurrentQueueElement != null
                    && !_Queue.CurrentQueueElement.ProgramSentToCTX)
                {
                    xResult = _Drv.IsReadyForNewCurrentFormula();
                }
                return xResult;
            }
            catch (Exception xException)
            {
                throw xException;
            }
        }
    }
}
