// TutorialService and UserService import this namespace; nothing in it is used.
namespace BrataRen.Framework.Services.Service
{
}
