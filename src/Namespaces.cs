// Namespaces that the services name in a using directive but from which they use no type.
namespace Models.Workflow { }
namespace Models.Workflow.AdministrativeRequests { }
namespace Models.Workflow.Login.Dto { }
namespace Models.Workflow.BasicData.Dto { }
namespace DAL.BasicData.Models.Dtos { }
namespace SharedKernel.Global { }
namespace SharedKernel.Global.Caching { }
namespace SharedKernel.Global.MessageBox { }
namespace SharedKernel.Global.MessageBox.Enums { }
namespace SharedKernel.Global.MessageBox.Factory { }
