// Stand-in for the Tapjoy ad SDK: the game only names its namespace.
namespace Tapjoy { }
