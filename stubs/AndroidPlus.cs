// Stand-in of the AndroidPlus namespaces that Store and SuccessEntrance import; the scripts use
// nothing from them, so they are empty.
namespace AndroidPlus { }
namespace AndroidPlus.Model { }
