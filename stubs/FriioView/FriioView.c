/* FriioView (Friio の視聴・録画ソフト) の代役 (stand-in)。
   録画はせず、終了させられるまで FriioView という名前のプロセスとして動き続ける。
   ビルドで FriioView という名前の実行ファイルになり、横に channels.ini が置かれる。 */
#include <unistd.h>

int main(void)
{
    for (;;)
    {
        pause();
    }
    return 0;
}
