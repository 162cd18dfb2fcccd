/*
 * The namespaces efinanceira.regfin and efinanceira.regfinImp, named by the usings of
 * view_unificaXml; none of their types is used.
 */
namespace efinanceira.regfin { }
namespace efinanceira.regfinImp { }
