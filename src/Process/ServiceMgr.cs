namespace VirtualCamera.Process
{
    /// <summary>
    /// The single holder of the program's services. The factory is created first, because the
    /// engine and the blueprint library use it, and the blueprint manager loads the library in its
    /// constructor.
    /// </summary>
    class ServiceMgr
    {
        private static ServiceMgr myInstance;

        public static ServiceMgr Instance
        {
            get
            {
                if (myInstance == null)
                {
                    myInstance = new ServiceMgr();
                    myInstance.Initialize();
                }
                return myInstance;
            }
        }

        public VirtualCameraFactory VirtualCameraFactory { get; private set; }

        public Engine Engine { get; private set; }

        public BlueprintMgr BlueprintManager { get; private set; }

        private void Initialize()
        {
            VirtualCameraFactory = new VirtualCameraFactory(this);
            Engine = new Engine(this);
            BlueprintManager = new BlueprintMgr(this);
        }
    }
}
