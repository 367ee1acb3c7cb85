/*
 * Wraps one TransacaoFidelidade in the shared GalritecApiResult response shape.
 */
namespace Galritec.Cloud.Model.Model
{
    using Galritec.Model;

    public class TransacaoDetalhe : GalritecApiResult
    {
        public TransacaoFidelidade Transacao { get; set; }
    }
}
