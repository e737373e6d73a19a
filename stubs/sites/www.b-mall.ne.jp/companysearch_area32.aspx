<tr id="ctl04_TodouhukenRow"><td><strong>“‡ªŒ§</strong><ul></ul></td></tr>
