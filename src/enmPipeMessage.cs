/*
 * Defines one message code, pmSetWindowStateNormal, with value 1, internal to this assembly.
 */
namespace Ixsato
{
    enum enmPipeMessage
    {
        pmSetWindowStateNormal = 1
    };
}
