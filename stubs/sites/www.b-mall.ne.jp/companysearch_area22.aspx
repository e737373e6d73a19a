<tr id="ctl04_TodouhukenRow"><td><strong>Ã‰ªŒ§</strong><ul></ul></td></tr>
