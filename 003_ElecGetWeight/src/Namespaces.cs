// Namespaces that the first commit's files name in a `using` line only (IElecGetWeightUnit.cs,
// ElecGetWeightUnit.NativeTypes.cs); nothing in them is used, so they are declared here empty.
namespace Models.SystemModels { }
namespace SeviceLayer.ObjectToStrMapper { }
