// The namespace AddArcAnglesDialog imports (using Obsaro.Format); nothing of it is called there, so it holds nothing yet.
namespace Obsaro.Format
{
}
