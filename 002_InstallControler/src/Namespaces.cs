// Namespaces the files name in using lines but that hold no type of this library.
namespace ProjectConstants { }
namespace InstallControler.ConnectionControler { }
namespace InstallControler.DeviceInformation { }
namespace InstallControler.Device.Base.Driver.Control { }
namespace InstallControler.Device.Base.Driver.Auto { }
