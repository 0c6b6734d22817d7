/*
 * Keeps the single endpoint configuration, loaded from config.cfg in the working directory, and
 * reports each change to it as an event on one Rx subject. Initialize loads or creates the file,
 * applies the three global options through the engine, then announces either the stored endpoints
 * and a first selection or that there are none. The mutating methods change the in-memory config
 * first, write the whole config back to disk and only then emit their event, so subscribers see
 * state that is already saved. A plain Subject does not replay, so listeners must subscribe to
 * eventSource before Initialize runs or they miss the load events.
 */
using System.Collections.Generic;

namespace NexusUeDesktop
{
    class NocEndpointProvider
    {
        /// <summary>
        /// Created lazily by GetInstance; config stays null until Initialize has run.
        /// </summary>
        private static NocEndpointProvider provider = null;
        private SlimConfigContainer170818 config = null;
        private System.Reactive.Subjects.Subject<IEndpointEvent> subject = new System.Reactive.Subjects.Subject<IEndpointEvent>();
        /// <summary>
        /// Id last passed to SelectEndpoint; it starts empty, so the first selection event reports
        /// an empty previous id.
        /// </summary>
        private string selectedEndpoint = "";

        private NocEndpointProvider() {
        }

        /// <summary>
        /// Must run once before any member that reads config, since only LoadConfigFile assigns it.
        /// </summary>
        public void Initialize()
        {
            LoadConfigFile();
        }

        /// <summary>
        /// A missing file starts an empty config; a file that is there but cannot be read is left
        /// as it is and, like a damaged one, ends the process after the message below.
        /// </summary>
        private void LoadConfigFile() {
            string content = "";
            try
            {
                content = System.IO.File.ReadAllText(System.Environment.CurrentDirectory + @"\config.cfg");
            }
            catch (System.IO.FileNotFoundException)
            {
                System.Console.WriteLine("Config Not Exist");
                // Creates the file with no endpoints; the toggles below write the config into it.
                System.IO.FileStream fs = System.IO.File.Open(System.Environment.CurrentDirectory + @"\config.cfg", System.IO.FileMode.Create);
                fs.Close();
                content = "{\"revision\":170818,\"endpoints\":{},\"endpointInfo\":{}}";
            }
            catch (System.IO.IOException)
            {
                // content stays empty, so the version check below gives its message.
            }
            string errorinfo = "";
            // On success the version manager fills config through the ref parameter; on failure
            // errorinfo carries the text shown to the user before the process exits with code 0.
            bool deserialized = SlimConfigVersionManager.DeserializeObject(content, ref this.config, ref errorinfo);
            if (deserialized==false)
            {
                System.Windows.Forms.MessageBox.Show(errorinfo);
                System.Environment.Exit(0);
            }
            // Each toggle stores the config and pushes the saved setting to the engine, so the
            // engine matches the file before any endpoint event goes out.
            ToggleProxyLocalSubnet(config.proxySameSubnet);
            ToggleRemoteDns(config.forceRemoteDNS);
            ToggleByPassQuicL1(config.byPassQuicL1);
            // With at least one stored endpoint the used-client path runs; with none, only the
            // global options and the empty notice are announced.
            if (config.endpoints.Count > 0)
            {
                StartUsedClient();
            }
            else
            {
                StartNewClient();
            }
        }

        private void StartNewClient() {
            subject.OnNext(new SetGlobalOptionsEvent(this.config.forceRemoteDNS, this.config.proxySameSubnet, this.config.byPassQuicL1));
            subject.OnNext(new NoEndpointLoadedEvent());
        }

        private void StartUsedClient() {
            subject.OnNext(new SetGlobalOptionsEvent(this.config.forceRemoteDNS, this.config.proxySameSubnet, this.config.byPassQuicL1));
            subject.OnNext(new EndpointsLoadedEvent(config.activeEndpoint, config.endpoints));
            // Selects the first key the collection enumerates, not config.activeEndpoint, which
            // only travels inside the loaded event.
            SelectEndpoint(System.Linq.Enumerable.First(config.endpoints.Keys));
        }

        public System.IObservable<IEndpointEvent> eventSource
        {
            get { return subject; }
        }

        public static NocEndpointProvider GetInstance() {
            if (provider == null) {
                provider = new NocEndpointProvider();
            }
            return provider;
        }

        /// <summary>
        /// Serializes the whole config and overwrites config.cfg. On an IOException it recreates
        /// the file empty and tries again, up to 10 attempts; if all of them fail it returns
        /// without telling the caller, and the in-memory config is then ahead of the file.
        /// </summary>
        private void StoreConfigToDisk() {
            int trytimes = 0;
            while (trytimes < 10)
            {
                try
                {
                    string content = Newtonsoft.Json.JsonConvert.SerializeObject(this.config);
                    System.IO.File.WriteAllText(System.Environment.CurrentDirectory + @"\config.cfg", content);
                }
                catch (System.IO.IOException)
                {
                    System.Console.WriteLine("Config Not Exist");
                    System.IO.FileStream fs = System.IO.File.Open(System.Environment.CurrentDirectory + @"\config.cfg", System.IO.FileMode.Create);
                    fs.Close();
                    trytimes++;
                    continue;
                }
                break;
            }
        }

        /// <summary>
        /// Both maps get the same id, and active also makes it the stored startup endpoint; the
        /// event carries all four inputs so views can add the entry without rereading config.
        /// </summary>
        public void AddEndpoint(string endpointId, EndpointDisplayInfo170726 endpointCfg, SlimConfig170726 endpointInfo, bool active) {
            this.config.endpoints.Add(endpointId, endpointCfg);
            this.config.endpointInfo.Add(endpointId, endpointInfo);
            if (active) {
                config.activeEndpoint = endpointId;
            }
            StoreConfigToDisk();
            subject.OnNext(new EndpointAddedEvent(endpointId, endpointCfg, endpointInfo, active));
        }


        /// <summary>
        /// After removal the startup endpoint is cleared if it was this one. Subscribers then get
        /// either the no-endpoint notice or a selection of the first remaining key; deleting one of
        /// three endpoints, for example, selects whichever of the other two the keys enumerate
        /// first.
        /// </summary>
        public void DeleteEndpoint(string endpointId) {
            this.config.endpoints.Remove(endpointId);
            this.config.endpointInfo.Remove(endpointId);
            if (config.activeEndpoint == endpointId) {
                config.activeEndpoint = null;
            }
            StoreConfigToDisk();
            subject.OnNext(new EndpointDeletedEvent(endpointId));
            if (this.config.endpoints.Count == 0) {
                subject.OnNext(new NoEndpointLoadedEvent());
            } else {
                foreach (string p in this.config.endpoints.Keys) {
                    SelectEndpoint(p);
                    break;
                }
            }
            
        }

        /// <summary>
        /// The old name is read before the overwrite so the update event can carry both names.
        /// </summary>
        public void UpdateEndpoint(string endpointId, string newName) {
            string oldName = this.config.endpoints[endpointId].displayName;

            config.endpoints[endpointId].displayName = newName;
            StoreConfigToDisk();
            subject.OnNext(new EndpointUpdateEvent(endpointId, oldName, newName));
        }

        /// <summary>
        /// Like the other two toggles, it saves before calling the engine, which takes 1 for on and
        /// 0 for off.
        /// </summary>
        public void ToggleRemoteDns(bool enabled)
        {
            config.forceRemoteDNS = enabled;
            StoreConfigToDisk();
            SlimInterop.ToggleRemoteDNS(enabled ? 1 : 0);
        }

        public void ToggleProxyLocalSubnet(bool enabled)
        {
            config.proxySameSubnet = enabled;
            StoreConfigToDisk();
            SlimInterop.ToggleProxyLocalSubnet(enabled ? 1 : 0);
        }

        public void ToggleByPassQuicL1(bool enabled)
        {
            config.byPassQuicL1 = enabled;
            StoreConfigToDisk();
            // The bypass flag goes as the second argument, as 1 or 0.
            SlimInterop.ToggleByPassQuicL1(0, enabled ? 1 : 0);
        }

        /// <summary>
        /// The event is sent before selectedEndpoint changes, so it carries the previous and new
        /// ids together with the new endpoint's display info.
        /// </summary>
        public void SelectEndpoint(string endpointId) {
            subject.OnNext(new EndpointSelectedEvent(this.selectedEndpoint, endpointId,config.endpoints[endpointId]));
            this.selectedEndpoint = endpointId;
        }

        /// <summary>
        /// Returns null for a null, empty or unknown id instead of throwing; SwitchConnection in
        /// the connection provider passes that null on, and StartConnection turns it into its error
        /// message.
        /// </summary>
        public SlimConfig170726 GetEndpointInfo(string endpointId) {
            if (endpointId == null || endpointId.Length == 0||!config.endpointInfo.ContainsKey(endpointId)) return null;
            return config.endpointInfo[endpointId];
        }

        /// <summary>
        /// Only changes and saves the stored startup endpoint; no event is sent.
        /// </summary>
        internal void UpdateStartupEndpoint(string endpointId)
        {
            config.activeEndpoint = endpointId;
            StoreConfigToDisk();
        }

        /// <summary>
        /// Unknown ids are ignored. A disabled endpoint stays in the config, but it stops being the
        /// startup endpoint.
        /// </summary>
        internal void SetEndpointProhibited(string endpointId)
        {
            if (endpointId == null ||endpointId.Length==0|| !config.endpoints.ContainsKey(endpointId))
                return;
            if (config.activeEndpoint == endpointId)
            {
                config.activeEndpoint = null;
            }
            config.endpoints[endpointId].disabled = true;
            StoreConfigToDisk();
            subject.OnNext(new EndpointDisabledEvent(endpointId));
        }
    }
}
