namespace NexusUeDesktop
{
    /// <summary>
    /// The user asks to connect a stored endpoint.
    /// </summary>
    public class NplStartConnectionOperation : INplOperation
    {
        public NplOperationType type
        {
            get { return NplOperationType.StartConnection; }
        }
        public string endpointId { get; private set; }
        public SlimConfig170726 endpointInfo { get; private set; }

        public NplStartConnectionOperation(string endpointId, SlimConfig170726 endpointInfo)
        {
            this.endpointId = endpointId;
            this.endpointInfo = endpointInfo;
        }
    }

    /// <summary>
    /// The user asks to disconnect.
    /// </summary>
    public class NplStopConnectionOperation : INplOperation
    {
        public NplOperationType type
        {
            get { return NplOperationType.StopConnection; }
        }
    }

    /// <summary>
    /// The user asks to activate a new endpoint with an account's e-mail and activation code.
    /// </summary>
    public class NplActivateConnectionOperation : NplStartConnectionOperation, INplOperation
    {
        public new NplOperationType type
        {
            get { return NplOperationType.ActivateConnection; }
        }
        public string email { get; private set; }
        public string activeCode { get; private set; }

        public NplActivateConnectionOperation(string endpointId, SlimConfig170726 endpointInfo, string email, string activeCode)
            : base(endpointId, endpointInfo)
        {
            this.email = email;
            this.activeCode = activeCode;
        }
    }

    /// <summary>
    /// What the engine did on its own, passed by a state to ChangeStateUnsafe as the trigger.
    /// </summary>
    public class NplEngineOperation : INplOperation
    {
        public NplOperationType type { get; private set; }

        public NplEngineOperation(NplOperationType type)
        {
            this.type = type;
        }
    }
}
