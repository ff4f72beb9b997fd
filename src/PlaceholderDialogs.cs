// PLACEHOLDER: compile-only; replaced by the real classes (delete this file when they exist).
using System.Windows.Forms;

namespace ConversationEditor
{
}
