<tr id="ctl04_TodouhukenRow"><td><strong>•Ÿ‰ªŒ§</strong><ul></ul></td></tr>
